/*
 * A concrete component that subclasses HideExcessAreaAbstractBehaviour and adds no members of its
 * own.
 */
namespace Vuforia
{
    public class HideExcessAreaBehaviour : HideExcessAreaAbstractBehaviour
    {
    }
}
