// Stand-in written from the program's callers: NewMinigameEngine.Core.BonusOneRoundScenarioBase is used here but not held by this program.

namespace NewMinigameEngine.Core
{
    public partial class BonusOneRoundScenarioBase
    {
        public BonusOneRoundScenarioBase() { }
        public virtual dynamic AdditionalParams { get; set; }
        public BonusOneRoundScenarioBase(dynamic getEngineFunc, global::System.Func<global::BRITEVEX.Machines.MiniGames.Infra.Processor> getProcessorFunc, global::System.Func<global::System.Threading.Tasks.Task<bool>> isReplayAvailable, global::System.Action<bool> setSharing, global::BRITEVEX.Machines.Controllers.PreloaderResults.AdditionalBonusGameParams additionalBonusGameParams, global::System.Threading.CancellationTokenSource cancellationTokenSource) { }
        protected virtual global::BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame.BonusPopupContextBase CreateBonusFinishPopupContext() => default;
        public virtual dynamic GetTotalWin() => default;
    }
}
