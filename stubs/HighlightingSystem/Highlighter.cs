// Stand-in for the highlighting add-on (a renderer effect, not the add-on): plain components that
// hold what src/ sets. Nothing is drawn.
using UnityEngine;

namespace HighlightingSystem
{
    public class Highlighter : MonoBehaviour
    {
        /// <summary>Whether highlighted objects flash; shared by all of them.</summary>
        public static bool flashing;
    }
}

/// <summary>The add-on's demo controller for a compound object; src/ only enables it.</summary>
public class CompoundObjectController : MonoBehaviour { }
