// Stand-in for the Vuforia AR tracker (a device SDK, not the tracker): the base classes that
// src/Vuforia derives from. No camera is read; the host plays the tracker by calling
// OnTrackerUpdate when the marker is seen or lost.
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
    public interface ITrackableEventHandler
    {
        void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
    }

    public abstract class TrackableBehaviour : MonoBehaviour
    {
        public enum Status { NOT_FOUND, DETECTED, TRACKED, EXTENDED_TRACKED }

        private readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();
        private Status status = Status.NOT_FOUND;

        public string TrackableName { get { return name; } }

        public void RegisterTrackableEventHandler(ITrackableEventHandler handler) { handlers.Add(handler); }

        /// <summary>The tracker's report: each registered handler hears the previous and the new
        /// status.</summary>
        public void OnTrackerUpdate(Status newStatus)
        {
            Status previous = status;
            status = newStatus;
            foreach (ITrackableEventHandler h in handlers.ToArray()) h.OnTrackableStateChanged(previous, newStatus);
        }
    }

    public abstract class ImageTargetAbstractBehaviour : TrackableBehaviour { }

    public abstract class CylinderTargetAbstractBehaviour : TrackableBehaviour { }

    public abstract class CloudRecoAbstractBehaviour : MonoBehaviour { }

    public abstract class BackgroundPlaneAbstractBehaviour : MonoBehaviour { }

    public abstract class HideExcessAreaAbstractBehaviour : MonoBehaviour { }
}
