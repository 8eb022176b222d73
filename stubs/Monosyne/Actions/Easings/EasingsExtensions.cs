// Stand-in for the engine's Monosyne.Actions.Easings.EasingsExtensions: the actions of a scene node gathered by name.

using System.Linq;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace Monosyne.Actions.Easings
{
    public static partial class EasingsExtensions
    {
        /// <summary>The actions named so on the node and on every node under it, played together.</summary>
        public static AbstractIntervalAction CollectParallelAction(this ControlNode self, string antisipationName) =>
            new ParallelInterval(new AbstractNode[] { self }.Concat(self.Descendants())
                .Select(node => node.Actions.TryGetValue(antisipationName, out var action) ? action as AbstractIntervalAction : null)
                .Where(action => action != null));
    }
}
