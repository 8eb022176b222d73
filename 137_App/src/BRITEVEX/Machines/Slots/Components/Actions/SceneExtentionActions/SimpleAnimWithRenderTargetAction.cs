// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Actions.SceneExtentionActions.SimpleAnimWithRenderTargetAction is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Actions.SceneExtentionActions
{
    public partial class SimpleAnimWithRenderTargetAction
    {
        public SimpleAnimWithRenderTargetAction() { }
        public SimpleAnimWithRenderTargetAction(string animState, string staticState, string arg2, global::Monosyne.Scene.V3.ControlNode rt, bool arg4, global::Monosyne.Scene.V3.ControlNode[] objects) { }
    }
}
