// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component.BonusComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component
{
    public partial class BonusComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase, global::BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component.IIgnoreBonusGame
    {
        private readonly global::BRITEVEX.Machines.Networking.API.IGameApi _gameApi;

        public BonusComponent(global::BRITEVEX.Machines.Networking.API.IGameApi gameApi)
        {
            _gameApi = gameApi;
        }

        /// <summary>The bonus the server keeps for the machine is ignored (the feature-manager machines ask it in the place of
        /// the default bonus starter).</summary>
        public global::System.Threading.Tasks.Task IgnoreBonus() => _gameApi.IgnoreBonus(GameId);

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
