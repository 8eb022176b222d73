/*
 * Game state machine component for this multi-engine cash slot. It creates the extended respin
 * state machine, passing the game, the root scene's frame pulse, itself as spin requestor and the
 * feature availability provider. It handles two events. A ChangeEngineRespinFeature simple event
 * reprocesses the multi-engine setup in free-spins field mode, using the state machine's current
 * response. A slot state init event updates the feature managers from the event's own response.
 * Both return true; any other event returns false.
 */
namespace BRITEVEX.Machines.Games.Game478.Slot.GameStateMachine
{
    using GameNRE.Model;
    using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
    using Machines.Networking.Model;
    using Machines.Slots.Components;
    using Machines.Slots.Games.Common.CashSlotComponents.GameStateMachine;
    using Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin.Transitions;
    using Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
    using Machines.Slots.Games.Common.SlotState.Events;
    using Monosyne.Ext;
    using global::ReelsEngine.BaseGame.StateMachine;
    using System.Linq;

    using AutofacExtensions.Factories;
    using Slots.Components.MultiEngine.Detectors.Contracts;
    using Machines.Slots.Games.Common.FeatureManager.Components;
    using Machines.Slots.Games.Common.Features;
    using Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
    // using Slots.Models.Configs.Contracts; (a namespace the program does not hold; nothing of it is used here)
    using Core.Controllers.Infra.Events;

    internal class MightySilverDeluxeGameStateMachineComponent : CashSlotMultiEngineDataDrivenGameStateMachineComponent
    {
        public MightySilverDeluxeGameStateMachineComponent(ServiceComponentsHolder serviceComponentsHolder, 
                                                            MultiEngineServiceComponentsHolder multiEngineServiceComponentsHolder, 
                                                            IAnalyzeResponse featureBuilderComponent,
                                                            IManageableFeatureProvider manageableFeatureProvider, 
                                                            ICompositeTotalBetValidator compositeTotalBetValidator,
                                                            ICompositeTotalBetShowLowBalancePopup compositeTotalBetShowLowBalancePopup, 
                                                            ICommandFactory commandFactory, 
                                                            FeatureManagerComponent featureManagerComponent
                                                            )
            : base(serviceComponentsHolder, 
                    multiEngineServiceComponentsHolder, 
                    featureBuilderComponent,
                    manageableFeatureProvider, 
                    compositeTotalBetValidator, 
                    compositeTotalBetShowLowBalancePopup,
                commandFactory,
                featureManagerComponent)
        {
        }
        
        protected override global::ReelsEngine.BaseGame.StateMachine.GameStateMachine<SpinResponseEx> CreateGameStateMachine()
        {
            return 
                new MightySilverDeluxeExtendedGameStateMachine<SpinResponseEx>(
                    Game, 
                    GameEnvironment.RootScene.GetFramePulse(), 
                    this, 
                    FeatureAvailabilityByIdProvider);
        }

        protected override bool HandleEvent(IEvent e)
        {
            // The current response is read before any event type is checked, so GameStateMachine
            // and its request must exist for every event that reaches this handler.
            var currentResponse = this.GameEnvironment.GameStateMachine.MakeRequest.CurrentResponse;

            if (BRITEVEX.SlotEventDispatcher.SimpleEventWithId.IsSimpleEvent(e, "ChangeEngineRespinFeature"))
            {
                ProccessMultiEngine(currentResponse, GameFieldMode.FreeSpins);
                return true;
            }

            var eStartGameEvent = e as SlotStateInitEvent;

            if(eStartGameEvent != null)
            {
                // The init event carries its own response, and that response is used here rather
                // than the one read above.
                FeatureManagersUpdater.Update(eStartGameEvent.CurrentResponse);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reports a game respin end only when the response's RESPIN-targeted triggers include both
        /// a RESPINS_END win type and a DELAYED_RESPINS trigger type. A null response gives false.
        /// For example, a RESPINS_END trigger alone yields false.
        /// </summary>
        private bool EvaluateEndRespins(SpinResponseEx response)
        {
            var repsinEndCount = false;
            var respinEndByCountFutureTrigger = false;

            if (response == null)
            {
                return false;
            }
            
            var respinFutureTriggers = response.FeaturesTrigger.Where(x => x.TargetType == "RESPIN").ToArray();
            // The condition parses as (f.WinType == FeaturesType.RESPINS_END) == true, so it
            // matches any trigger whose win type equals RESPINS_END.
            if (respinFutureTriggers.FirstOrDefault(f=>f.WinType == FeaturesType.RESPINS_END == true) != null)
            {
                repsinEndCount = true;
            }
            if (respinFutureTriggers.ByTriggerType("DELAYED_RESPINS").FirstOrDefault() != null)
            {
                respinEndByCountFutureTrigger = true;
            }

            var isGameRespinEnd = repsinEndCount && respinEndByCountFutureTrigger;

            return isGameRespinEnd;
        }
    }
}
