// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game395.Bonus.LooseCabooseScenario is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game395.Bonus
{
    public partial class LooseCabooseScenario
    {
        public LooseCabooseScenario() { }
        public LooseCabooseScenario(dynamic getEngineFunc, global::System.Func<global::BRITEVEX.Machines.MiniGames.Infra.Processor> getProcessorFunc, global::System.Func<global::System.Threading.Tasks.Task<bool>> isReplayAvailable, global::System.Action<bool> setSharing, global::BRITEVEX.Machines.Controllers.PreloaderResults.AdditionalBonusGameParams additionalBonusGameParams, global::System.Threading.CancellationTokenSource cancellationTokenSource) { }
    }
}
