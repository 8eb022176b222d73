// Stand-in: machine 407's own emperor bonus round scenario is not in the tree; the plain one-round bonus scenario.
using System;
using System.Threading;
using System.Threading.Tasks;
using NewMinigameEngine.Core;
using BRITEVEX.Machines.Controllers.PreloaderResults;
using BRITEVEX.Machines.MiniGames.Infra;

namespace BRITEVEX.Machines.Games.Game407.Bonus.EmperorBonus
{
    public class SorcererElementsEmperorBonusRoundScenario : BonusOneRoundScenarioBase
    {
        public SorcererElementsEmperorBonusRoundScenario(Func<IMonosyneEngine> getEngineFunc, Func<Processor> getProcessorFunc,
            Func<Task<bool>> isReplayAvailable, Action<bool> setSharing, AdditionalBonusGameParams additionalBonusGameParams,
            CancellationTokenSource cancellationTokenSource)
            : base(getEngineFunc, getProcessorFunc, isReplayAvailable, setSharing, additionalBonusGameParams, cancellationTokenSource)
        {
        }
    }
}
