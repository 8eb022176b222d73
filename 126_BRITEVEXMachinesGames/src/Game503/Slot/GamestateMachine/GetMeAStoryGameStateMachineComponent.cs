/*
 * Guards spins against low balance for this game. A spin goes through the base flow during free
 * spins or when the displayed balance covers the total bet. Otherwise the out-of-coins flow runs
 * through a generic command while the bottom panel and cheat area are disabled, and both are
 * enabled again once the command completes. Whether that flow may lower the bet depends on the
 * booster progress ids set from outside.
 */
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.PlayOnLowBet.Params;

using EventBus;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.EventBusExtensions.Commands;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Machines.Games.Game503.Slot.GamestateMachine
{
    public class GetMeAStoryGameStateMachineComponent : MultiEngineGameStateMachineWithFeatureManagerComponent
    {
        private readonly IBalanceProvider _balanceProvider;
        private readonly GenericCommandProxy _genericCommandProxy;

        /// <summary>
        /// Starts empty, so until SetBoosterProgressIds is called, IsOutOfCoinsDecreaseBet always
        /// returns true.
        /// </summary>
        private int[] _boosterProgressIds;

        public GetMeAStoryGameStateMachineComponent(
            IBalanceProvider balanceProvider,
            GenericCommandProxy genericCommandProxy,
            ServiceComponentsHolder serviceComponentsHolder,
            MultiEngineServiceComponentsHolder multiEngineServiceComponentsHolder,
            IAnalyzeResponse featureBuilderComponent,
            ICompositeTotalBetValidator compositeTotalBetValidator,
            ICompositeTotalBetShowLowBalancePopup compositeTotalBetShowLowBalancePopup,
            IManageableFeatureProvider manageableFeatureProvider,
            ICommandFactory commandFactory,
            FeatureManagerComponent featureManagerComponent)
            : base(serviceComponentsHolder, multiEngineServiceComponentsHolder, featureBuilderComponent, compositeTotalBetValidator, compositeTotalBetShowLowBalancePopup, manageableFeatureProvider, commandFactory, featureManagerComponent)
        {
            _balanceProvider = balanceProvider;
            _genericCommandProxy = genericCommandProxy;

            _boosterProgressIds = new int[0];
        }

        public void SetBoosterProgressIds(int[] boostersIds)
        {
            _boosterProgressIds = boostersIds;
        }

        protected override async void DoSpin()
        {
            // Example: with a total bet of 500 and a displayed balance of 400 outside free spins,
            // the base spin is skipped and the out-of-coins flow runs; during free spins the
            // balance is not checked.
            if (GameEnvironment.SlotState.IsFreespins || _balanceProvider.Balance.DisplayBalance >= _betManager.TotalBet)
            {
                base.DoSpin();
                return;
            }

            _machinesEventAggregator.OutOfCoins.Raise();
            _machinesEventAggregator.DisableBottomPanel.Raise();
            _machinesEventAggregator.DisableCheatArea.Raise();

            // Passes the minimum total bet, the decrease-bet flag and the scope to the
            // PlayOnLowBet command; the panel and cheat area stay disabled until the await
            // returns.
            await _genericCommandProxy.Execute<OutOfCoinsFlowParams>("PlayOnLowBet", "RunOutOfCoins", new OutOfCoinsFlowParams(this, _betManager.MinTotalBet, IsOutOfCoinsDecreaseBet(), Scope));

            _machinesEventAggregator.EnableBottomPanel.Raise();
            _machinesEventAggregator.EnableChaetArea.Raise();
        }

        private bool IsOutOfCoinsDecreaseBet()
        {
            SpinResponseEx response = GameEnvironment.ResponseHolder.CurrentResponse;

            // Any booster progressive with a state above zero in the current response blocks the
            // bet decrease; for example, ids [7, 9] with progress 0 and 3 return false.
            foreach (int boosterProgressId in _boosterProgressIds)
            {
                if (response.Progressive.GetProgressState(boosterProgressId) > 0)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
