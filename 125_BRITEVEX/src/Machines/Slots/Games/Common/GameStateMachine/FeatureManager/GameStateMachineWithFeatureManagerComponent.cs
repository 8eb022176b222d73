/*
 * Keeps feature managers in step with server responses around a data-driven game state machine.
 * The constructor activates the manageable feature once. Both the slot-state init event and each
 * response passed through multisession tracking go to the feature managers updater before the base
 * class handles them. The machine it builds is an ExtendedGameStateMachine that also receives the
 * feature availability provider.
 */
using System.Threading.Tasks;
using Autofac;
using Monosyne.Ext;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using Core.Controllers.Infra.Events;
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager
{
    public class GameStateMachineWithFeatureManagerComponent : DataDrivenStateMachineWithValidatorComponent
    {
        protected readonly IFeatureManagersUpdater FeatureManagersUpdater;
        protected readonly IFeatureAvailabilityByIdProvider FeatureAvailabilityByIdProvider;
        
        public GameStateMachineWithFeatureManagerComponent(
            ServiceComponentsHolder serviceComponentsHolder,
            IAnalyzeResponse featureBuilderComponent,
            IFeatureAvailabilityByIdProvider featureAvailabilityByIdProvider,
            IFeatureManagersUpdater featureManagersUpdater,
            IManageableFeatureProvider manageableFeatureProvider,
            ICompositeTotalBetValidator compositeTotalBetValidator,
            ICompositeTotalBetShowLowBalancePopup compositeTotalBetShowLowBalancePopup,
            ICommandFactory commandFactory,
            FeatureManagerComponent featureManagerComponent)
            : base(
                serviceComponentsHolder,
                featureBuilderComponent,
                compositeTotalBetValidator,
                compositeTotalBetShowLowBalancePopup,
                commandFactory,
                featureManagersUpdater,
                featureManagerComponent)
        {
            FeatureAvailabilityByIdProvider = featureAvailabilityByIdProvider;
            FeatureManagersUpdater = featureManagersUpdater;

            // Runs during construction, so the feature is active before any event or response
            // reaches this component.
            manageableFeatureProvider.ActivateFeature();
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (e is SlotStateInitEvent initEvent)
            {
                // The init event's response goes to the updater before base handling, so the
                // managers reflect it when the base class processes the event; other events go
                // straight to the base.
                FeatureManagersUpdater.Update(initEvent.CurrentResponse);
            }
            
            return base.HandleEvent(e);
        }

        protected override async Task AnalyzeResponseTrackMultisession(SpinResponseEx currentResponse)
        {
            // Same ordering as for the init event: the managers are updated first, then the base
            // analysis is awaited.
            FeatureManagersUpdater.Update(currentResponse);

            await base.AnalyzeResponseTrackMultisession(currentResponse);
        }                
        
        protected override GameStateMachine<SpinResponseEx> CreateGameStateMachine()
        {
            // The extended machine also receives the feature availability provider, which the
            // plain GameStateMachine constructor does not take; the frame pulse is read from the
            // root scene when the machine is created.
            return new ExtendedGameStateMachine<SpinResponseEx>(_game, GameEnvironment.RootScene.GetFramePulse(), this, FeatureAvailabilityByIdProvider);
        }
    }
}
