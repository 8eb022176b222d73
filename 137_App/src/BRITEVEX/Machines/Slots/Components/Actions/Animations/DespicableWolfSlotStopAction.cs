// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Actions.Animations.DespicableWolfSlotStopAction is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Actions.Animations
{
    public partial class DespicableWolfSlotStopAction
    {
        public DespicableWolfSlotStopAction() { }
        public DespicableWolfSlotStopAction(dynamic reelEngine, dynamic viewReels, dynamic arg2, dynamic anticipationConfig, dynamic arg4, dynamic anticipatorActivator, global::System.Collections.Generic.List<int> bonusIcons) { }
    }
}
