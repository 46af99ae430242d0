using RangeAttribute = UnityEngine.RangeAttribute;

namespace Vuforia
{
    /// <summary>
    /// A component that contains a mesh renderer with the video texture to render the camera feed
    /// on. The background plane will be created in the main camera.
    /// </summary>
    public class BackgroundPlaneBehaviour : BackgroundPlaneAbstractBehaviour
    {
    }
}
