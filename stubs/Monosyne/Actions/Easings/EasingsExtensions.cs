// Stand-in written from the program's callers: Monosyne.Actions.Easings.EasingsExtensions is used here but not held by this program.

namespace Monosyne.Actions.Easings
{
    public static partial class EasingsExtensions
    {
        public static dynamic CollectParallelAction(this global::Monosyne.Scene.V3.ControlNode self, string antisipationName) => default;
    }
}
