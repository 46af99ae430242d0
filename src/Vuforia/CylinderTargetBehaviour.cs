namespace Vuforia
{
    /// <summary>
    /// Defines a target that is shaped like a cylinder, such as a can.  
    /// This includes textured and dimensional information
    /// </summary>
    public class CylinderTargetBehaviour : CylinderTargetAbstractBehaviour
    {
   }
}
