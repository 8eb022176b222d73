// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.RandomProvider.RandomProviderExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.RandomProvider
{
    public static partial class RandomProviderExtensions
    {
        public static global::System.Threading.Tasks.Task AnalyzeResponse(this global::BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager.MultiEngineGameStateMachineWithFeatureManagerComponent self, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse) => default;
    }
}
