// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction.StartFeatureAction is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction
{
    public partial class StartFeatureAction : global::Monosyne.Actions.Interval.AbstractIntervalAction
    {
        public StartFeatureAction() { }
        /// <summary>The form 456 (dispatcher:) and 481 (eventDispatcher:) call; either names the machine's slot event dispatcher.</summary>
        public StartFeatureAction(string arg0, global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher dispatcher = null, global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher eventDispatcher = null) { }
        public StartFeatureAction(string bonusGameFeatureIdentifier, int arg1, global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher slotEventDispatcher) { }
        public StartFeatureAction(string arg0, int arg1, global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher slotEventDispatcher, string prizeWheelGameId) { }
    }
}
