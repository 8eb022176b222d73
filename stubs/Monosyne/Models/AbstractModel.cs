// Stand-in for the Monosyne engine's base of the custom models a node's update carries (Monosyne.Models.AbstractModel).
namespace Monosyne.Models
{
    public abstract class AbstractModel
    {
    }
}
