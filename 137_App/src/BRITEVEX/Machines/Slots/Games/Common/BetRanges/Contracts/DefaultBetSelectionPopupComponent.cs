// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts.DefaultBetSelectionPopupComponent
// is used here but not held by this program: once the machine is first idle, the bet selection popup (slot/popups/chooseBet) is
// shown with the machine's bet ranges; the range picked sets the total bet to that range's minimum (as the machine's composite
// total bet counts it), through the bet calculator.
using System.Collections.Generic;
using Monosyne.Scene.V3;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts
{
    public partial class DefaultBetSelectionPopupComponent : SlotComponentBase
    {
        private const string PopupPath = "slot/popups/chooseBet/scene.object";

        private readonly IOverlayFactory _loadingOverlayFactory;
        private readonly global::BRITEVEX.Machines.UI.Popups.OutOfCoins.BetCalculator _betCalculator;
        private readonly BetManager _betManager;
        private readonly IBetRange _betRange;

        public DefaultBetSelectionPopupComponent() { }

        public DefaultBetSelectionPopupComponent(IOverlayFactory loadingOverlayFactory, global::BRITEVEX.Machines.UI.Popups.OutOfCoins.BetCalculator betCalculator, BetManager betManager,
            IBalanceProvider balanceProvider, IBetRange betRange, global::EventBus.IEventBusPublisher eventBusPublisher)
        {
            _loadingOverlayFactory = loadingOverlayFactory;
            _betCalculator = betCalculator;
            _betManager = betManager;
            _betRange = betRange;
        }

        protected override void OnStart()
        {
            base.OnStart();
            StateMachine.InitToIdle.Finished += InitToIdleOnFinished;
        }

        protected override void OnStop()
        {
            StateMachine.InitToIdle.Finished -= InitToIdleOnFinished;
            base.OnStop();
        }

        protected void InitToIdleOnFinished() => ProcessShowPopup();

        /// <summary>Shows the popup; the range picked sets the total bet.</summary>
        public virtual async void ProcessShowPopup()
        {
            var result = await this.CreateAndShowPopup<int, AbstractNode>(_loadingOverlayFactory, CreateAndInitializePopup);
            if (result == null || !result.IsCompleted || result.IsCancelled || _betRange == null)
                return;
            var totalBet = GetCompositeMinTotalBet(_betRange.GetMinTotalBetByRangeId(result.Value));
            _betCalculator?.ChangeTotalBetLowerOrEqualThen(totalBet);
        }

        protected virtual DefaultBetSelectionPopup CreateAndInitializePopup() =>
            MachinesUIFactory.CreateAndInitialize<DefaultBetSelectionPopup>(PopupPath).StartAnimation(GetBetRangeData());

        /// <summary>The machine's bet ranges (the minimum total bet of each).</summary>
        public virtual IReadOnlyList<double> GetBetRangeData() => _betRange?.BetRangeInfos ?? new double[0];

        protected virtual double GetCompositeMinTotalBet(double totalBet) => totalBet;

        protected virtual double GetMinAvailableTotalBet() => _betRange?.MinBetRange ?? _betManager?.MinTotalBet ?? 0;
    }
}
