namespace Vuforia
{
    /// <summary>
    /// Behaviour for cloud-based target recognition.
    /// </summary>
    public class CloudRecoBehaviour : CloudRecoAbstractBehaviour
    {
    }
}
