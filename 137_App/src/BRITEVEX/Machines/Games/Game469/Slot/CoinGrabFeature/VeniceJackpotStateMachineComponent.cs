// Written from the program's callers: BRITEVEX.Machines.Games.Game469.Slot.CoinGrabFeature.VeniceJackpotStateMachineComponent (machine 469's
// game state machine component) is used here but not held by this program: the cash slots' state machine component (469 hands it its cash
// slot context, icon replacers and lock flags), making machine 469's respin state machine, as machine 502's component makes its own.
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Machines.Games.Game469.Slot.GameStateMachine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.GameStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using Monosyne.Ext;

namespace BRITEVEX.Machines.Games.Game469.Slot.CoinGrabFeature
{
    public partial class VeniceJackpotStateMachineComponent : CashSlotMultiEngineDataDrivenGameStateMachineComponent
    {
        public VeniceJackpotStateMachineComponent(ServiceComponentsHolder serviceComponentsHolder,
            MultiEngineServiceComponentsHolder multiEngineServiceComponentsHolder,
            IAnalyzeResponse featureBuilderComponent,
            ICompositeTotalBetValidator compositeTotalBetValidator,
            ICompositeTotalBetShowLowBalancePopup compositeTotalBetShowLowBalancePopup,
            IManageableFeatureProvider manageableFeatureProvider,
            ICommandFactory commandFactory,
            FeatureManagerComponent featureManagerComponent)
            : base(serviceComponentsHolder, multiEngineServiceComponentsHolder, featureBuilderComponent, manageableFeatureProvider,
                compositeTotalBetValidator, compositeTotalBetShowLowBalancePopup, commandFactory, featureManagerComponent)
        {
        }

        protected override global::ReelsEngine.BaseGame.StateMachine.GameStateMachine<SpinResponseEx> CreateGameStateMachine() =>
            new VeniceJackpotExtendedGameStateMachine<SpinResponseEx>(Game, GameEnvironment.RootScene.GetFramePulse(), this,
                FeatureAvailabilityByIdProvider);
    }
}
