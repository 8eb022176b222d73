// Machine 395's bonus piece, held by no file, written from its caller (Game521's bonus scenario, built from 395's pieces): the
// one-round bonus scenario its view, data builder, action builder and finish popup are given to.
using System;
using System.Threading;
using System.Threading.Tasks;
using NewMinigameEngine.Core;
using BRITEVEX.Machines.Controllers.PreloaderResults;
using BRITEVEX.Machines.MiniGames.Infra;

namespace BRITEVEX.Machines.Games.Game395.Bonus
{
    public partial class LooseCabooseScenario : BonusOneRoundScenarioBase
    {
        public LooseCabooseScenario(Func<IMonosyneEngine> getEngineFunc, Func<Processor> getProcessorFunc, Func<Task<bool>> isReplayAvailable,
            Action<bool> setSharing, AdditionalBonusGameParams additionalBonusGameParams, CancellationTokenSource cancellationTokenSource)
            : base(getEngineFunc, getProcessorFunc, isReplayAvailable, setSharing, additionalBonusGameParams, cancellationTokenSource)
        {
        }
    }
}
