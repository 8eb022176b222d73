// Stand-in for the Monosyne engine's model collection: the models a node update passes down its subtree.
namespace Monosyne.Models
{
    public class ModelCollection
    {
        public static readonly ModelCollection Empty = new ModelCollection();
    }
}
