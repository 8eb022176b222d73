// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game398.Bonus.Builders.PrinceBonusScenario is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game398.Bonus.Builders
{
    public partial class PrinceBonusScenario
    {
        public PrinceBonusScenario() { }
        public virtual void AddBonusPopupHolder(string arg0, global::BRITEVEX.Machines.Games.Game398.Bonus.Builders.SimpleJackpotPopupHolder arg1) { }
        public PrinceBonusScenario(dynamic getEngineFunc, global::System.Func<global::BRITEVEX.Machines.MiniGames.Infra.Processor> getProcessorFunc, global::System.Func<global::System.Threading.Tasks.Task<bool>> isReplayAvailable, global::System.Action<bool> setSharing, global::BRITEVEX.Machines.Controllers.PreloaderResults.AdditionalBonusGameParams additionalBonusGameParams, global::System.Threading.CancellationTokenSource cancellationTokenSource) { }
    }
}
