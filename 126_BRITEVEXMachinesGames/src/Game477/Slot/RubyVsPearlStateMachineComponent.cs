/*
 * Game state machine that adds one step in front of the base event handling. When either
 * bonus-award simple event arrives, it processes the multi-engine layout of the current response
 * in the 3x5 field mode. It then dispatches a FreeSpinsAwardProceed slot event that carries the
 * current and previous responses. Every event, matched or not, is then passed on to the base
 * handler.
 */
namespace BRITEVEX.Machines.Games.Game477.Slot
{
    using Core.Controllers.Infra.Events;
    using Networking.Model;
    using Slots;
    using Slots.Components;
    using Slots.Components.MultiEngine.Detectors.Contracts;
    using Slots.Games.Common.CompositeTotalBet.Contracts;
    using Slots.Games.Common.ExtendedStateMachine.Contracts;
    using Slots.Games.Common.FeatureManager.Components;
    using Slots.Games.Common.Features;
    using Slots.Games.Common.GameStateMachine.FeatureManager;
    using Slots.Games.Common.SlotState.Events;
    using Slots.Info;
    using AutofacExtensions.Factories;
    using BRITEVEX.SlotEventDispatcher;

    /// <inheritdoc />
    public class RubyVsPearlStateMachineComponent : MultiEngineGameStateMachineWithFeatureManagerComponent
    {
        /// <inheritdoc />
        public RubyVsPearlStateMachineComponent(
            ServiceComponentsHolder serviceComponentsHolder,
            MultiEngineServiceComponentsHolder multiEngineServiceComponentsHolder,
            IAnalyzeResponse featureBuilderComponent,
            ICompositeTotalBetValidator compositeTotalBetValidator,
            ICompositeTotalBetShowLowBalancePopup compositeTotalBetShowLowBalancePopup,
            IManageableFeatureProvider manageableFeatureProvider,
            ICommandFactory commandFactory,
            FeatureManagerComponent featureManagerComponent)
            : base(
                serviceComponentsHolder,
                multiEngineServiceComponentsHolder,
                featureBuilderComponent,
                compositeTotalBetValidator,
                compositeTotalBetShowLowBalancePopup,
                manageableFeatureProvider,
                commandFactory,
                featureManagerComponent)
        {
        }

        /// <inheritdoc />
        protected override bool HandleEvent(IEvent e)
        {
            // Both event ids take the same path; they are compared as plain strings, so a renamed
            // id skips this block without any error.
            if (e.IsSimpleEvent("BonusGameAwardedWithRewardEventId") ||
                e.IsSimpleEvent("BonusGameAwardedWithFreeSpinsEventId"))
            {
                // Called before the dispatch, so the multi-engine processing always precedes the
                // FreeSpinsAwardProceed event.
                this.ProccessMultiEngine(this.CurrentResponse, GameFieldMode.Mode3X5);
                GameEnvironment.SlotEventDispatcher.Dispatch(new SlotStateBaseEvent(
                    "FreeSpinsAwardProceed",
                    this.CurrentResponse,
                    this.PreviousResponse));
            }

            // Returning the base result keeps the base state machine's own handling for these two
            // events as well.
            return base.HandleEvent(e);
        }
    }
}
