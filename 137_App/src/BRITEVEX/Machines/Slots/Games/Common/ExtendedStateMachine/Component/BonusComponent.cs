// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component.BonusComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component
{
    public partial class BonusComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        protected bool BonusRestoreWithPopup = true;
        public void SetBonusRestoreWithPopup(bool bonusRestoreWithPopup) => BonusRestoreWithPopup = bonusRestoreWithPopup;
        /// <summary>Bonus ids started without the preloader.</summary>
        protected readonly global::System.Collections.Generic.HashSet<int> NoPreloaderBonusIds = new global::System.Collections.Generic.HashSet<int>();
        public void AddNoPleloaderBonusIds(params int[] bonusIds) => NoPreloaderBonusIds.UnionWith(bonusIds);
        protected global::BRITEVEX.Machines.Slots.Components.Composite.Contracts.IModifyFreeSpinsDtoFactory ModifyFreespinsDtoFactory;
        public void SetModifyFreespinsDtoFactory(global::BRITEVEX.Machines.Slots.Components.Composite.Contracts.IModifyFreeSpinsDtoFactory modifyFreespinsDtoFactory) => ModifyFreespinsDtoFactory = modifyFreespinsDtoFactory;
        protected bool ResetIsBonusOnExit;
        public void SetResetIsBonusOnExit(bool resetIsBonusOnExit) => ResetIsBonusOnExit = resetIsBonusOnExit;
    }
}
