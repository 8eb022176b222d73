// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game481.Slot.Anticipator.SamuraiHonorGameStateMachineComponent is used here but not held by this program.
// Machine 481 puts it in the feature-manager game state machine's place, so it is of that kind.
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;

namespace BRITEVEX.Machines.Games.Game481.Slot.Anticipator
{
    public partial class SamuraiHonorGameStateMachineComponent : global::BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager.MultiEngineGameStateMachineWithFeatureManagerComponent
    {
        public SamuraiHonorGameStateMachineComponent(ServiceComponentsHolder serviceComponentsHolder, MultiEngineServiceComponentsHolder multiEngineServiceComponentsHolder, IAnalyzeResponse featureBuilderComponent, ICompositeTotalBetValidator compositeTotalBetValidator, ICompositeTotalBetShowLowBalancePopup compositeTotalBetShowLowBalancePopup, IManageableFeatureProvider manageableFeatureProvider, ICommandFactory commandFactory, FeatureManagerComponent featureManagerComponent)
            : base(serviceComponentsHolder, multiEngineServiceComponentsHolder, featureBuilderComponent, compositeTotalBetValidator, compositeTotalBetShowLowBalancePopup, manageableFeatureProvider, commandFactory, featureManagerComponent) { }
        public bool UseLockControlManager { get; set; }
    }
}
