// Written from the program's callers: BRITEVEX.Machines.Slots.Components.Actions.SceneExtentionActions.SimpleAnimWithRenderTargetAction is used here but not held by this program.
// Plays an animation state on icon objects drawn through a render target: the render target goes to its state (shown),
// the objects to the animation state; when waiting is asked, the action lasts the objects' longest animation state, and
// then the objects go to their static state.
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Components.Actions.SceneExtentionActions
{
    public partial class SimpleAnimWithRenderTargetAction : SequenceInterval
    {
        public SimpleAnimWithRenderTargetAction(string animState, string staticState, string renderTargetState, ControlNode rt,
            bool waitAnimation, ControlNode[] objects)
            : base(
                new FuncIntervalAction(() => rt?.ToState(renderTargetState)),
                new FuncIntervalAction(() => ToState(objects, animState)),
                new EmptyIntervalAction(waitAnimation ? LongestState(objects, animState) : 0f),
                new FuncIntervalAction(() => ToState(objects, staticState)))
        {
        }

        private static void ToState(ControlNode[] objects, string stateId)
        {
            foreach (var node in objects ?? new ControlNode[0])
                node?.ToState(stateId);
        }

        private static float LongestState(ControlNode[] objects, string stateId) =>
            (objects ?? new ControlNode[0]).Where(node => node != null).Select(node => node.FindStateDuration(stateId)).DefaultIfEmpty(0f).Max();
    }
}
