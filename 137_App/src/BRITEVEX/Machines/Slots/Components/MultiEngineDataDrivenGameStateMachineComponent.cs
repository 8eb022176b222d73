// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngineDataDrivenGameStateMachineComponent is used here but not held by this program.
// The multi-engine machines put it in the data-driven game state machine's place (Replace), so it is one.

namespace BRITEVEX.Machines.Slots.Components
{
    public partial class MultiEngineDataDrivenGameStateMachineComponent : global::BRITEVEX.Machines.Slots.Games.Common.DataDrivenGameStateMachineComponent
    {
        public MultiEngineDataDrivenGameStateMachineComponent(global::BRITEVEX.Machines.Slots.Components.ServiceComponentsHolder serviceComponentsHolder, global::BRITEVEX.Machines.Slots.Games.Common.Features.IAnalyzeResponse featureBuilderComponent, global::BRITEVEX.AutofacExtensions.Factories.ICommandFactory commandFactory, global::BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components.FeatureManagerComponent featureManagerComponent)
            : base(serviceComponentsHolder, featureBuilderComponent, commandFactory, featureManagerComponent) { }
    }
}
