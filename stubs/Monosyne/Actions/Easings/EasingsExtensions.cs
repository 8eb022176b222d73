// Stand-in for the engine's Monosyne.Actions.Easings namespace (125's anticipation icon model imports it). Gathering a
// node's actions by name, which the generator had put here, is ControlNode.CollectParallelAction (its callers import
// no namespace in common).

namespace Monosyne.Actions.Easings
{
    public static partial class EasingsExtensions
    {
    }
}
