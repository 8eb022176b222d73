/*
 * Adds a total-bet check in front of each spin. During free spins the spin always goes ahead.
 * Otherwise it proceeds only when the composite total bet validator approves. When it does not,
 * the component raises out-of-coins, disables the bottom panel and cheat area, waits for the
 * low-balance popup to finish, and then re-enables both controls.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;
using System;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.DataModels.State;
using BRITEVEX.Machines.Utils;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Helpers;
using SF.Common.Logging;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Components;

namespace BRITEVEX.Machines.Slots.Games.Common
{
    [Obsolete("use GameStateMachineWithFeatureManagerComponent instead")]
    public class DataDrivenStateMachineWithValidatorComponent : DataDrivenGameStateMachineComponent
    {
        protected readonly IFeatureManagersUpdater auts;
        /// <summary>
        /// Its IsValid result gates every spin outside free spins.
        /// </summary>
        private readonly ICompositeTotalBetValidator _compositeTotalBetValidator;
        /// <summary>
        /// Its popup is awaited, so the controls stay disabled until the popup task completes.
        /// </summary>
        private readonly ICompositeTotalBetShowLowBalancePopup _compositeTotalBetShowLowBalancePopup;
        private bool _detectStartMinigameOnEverySpin;

        public DataDrivenStateMachineWithValidatorComponent(ServiceComponentsHolder serviceComponentsHolder,
            IAnalyzeResponse featureBuilderComponent,
            ICompositeTotalBetValidator compositeTotalBetValidator,
            ICompositeTotalBetShowLowBalancePopup compositeTotalBetShowLowBalancePopup,ICommandFactory commandFactory, IFeatureManagersUpdater featureManagersUpdater, FeatureManagerComponent featureManagerComponent)
            : base(serviceComponentsHolder, featureBuilderComponent, commandFactory, featureManagerComponent)
        {
            _compositeTotalBetValidator = compositeTotalBetValidator;
            _compositeTotalBetShowLowBalancePopup = compositeTotalBetShowLowBalancePopup;
            auts = featureManagersUpdater;
        }

        /// <summary>
        /// The method is async void, so callers of DoSpin return as soon as the popup starts.
        /// Re-enabling happens later, after the await.
        /// </summary>
        protected override async void DoSpin()
        {
            // The free-spins check comes first, so the validator is not consulted at all during
            // free spins.
            if (GameEnvironment.SlotState.IsFreespins || _compositeTotalBetValidator.IsValid())
            {
                base.DoSpin();
            }
            else
            {
                // The events are raised in a fixed order: out-of-coins first, then the controls
                // are disabled before the popup appears.
                _machinesEventAggregator.OutOfCoins.Raise();
                _machinesEventAggregator.DisableBottomPanel.Raise();
                _machinesEventAggregator.DisableCheatArea.Raise();
                await _compositeTotalBetShowLowBalancePopup.ShowPopup();
                // Both controls come back only after ShowPopup's task has completed.
                _machinesEventAggregator.EnableBottomPanel.Raise();
                _machinesEventAggregator.EnableChaetArea.Raise();
            }
        }
    }


    
}
