// Stand-in written from the program's callers: NewMinigameEngine.Core.CoreExtensions is used here but not held by this program.
// The mini-game engine's node helpers: a series of actions played one after another on a node, and a wait on it (the
// node's frame time). Finding a node's control is Monosyne.Scene.V3.ControlNodeExtensions.FindByControl.
using System.Threading.Tasks;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace NewMinigameEngine.Core
{
    public static partial class CoreExtensions
    {
        public static Task StartSeriesAsync(this AbstractNode self, params AbstractIntervalAction[] actions) => self.StartSequenceAsync(actions);

        public static Task WaitAsync(this AbstractNode self, int milliseconds) =>
            Monosyne.Ext.ActionExtensions.StartActionAsync(self, new EmptyIntervalAction(milliseconds));
    }
}
