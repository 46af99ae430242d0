namespace Vuforia
{
    /// <summary>
    /// Defines a flat image target that can be recognised and tracked.
    /// </summary>
    public class ImageTargetBehaviour : ImageTargetAbstractBehaviour
    {
    }
}
