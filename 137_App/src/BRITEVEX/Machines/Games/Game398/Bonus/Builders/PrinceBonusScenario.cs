// Stand-in: machine 398's own bonus round scenario is not in the tree; the plain one-round bonus scenario. Its popup holders
// are stored only.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using NewMinigameEngine.Core;
using BRITEVEX.Machines.Controllers.PreloaderResults;
using BRITEVEX.Machines.MiniGames.Infra;

namespace BRITEVEX.Machines.Games.Game398.Bonus.Builders
{
    public class PrinceBonusScenario : BonusOneRoundScenarioBase
    {
        private readonly Dictionary<string, SimpleJackpotPopupHolder> _popupHolders = new Dictionary<string, SimpleJackpotPopupHolder>();

        public PrinceBonusScenario(Func<IMonosyneEngine> getEngineFunc, Func<Processor> getProcessorFunc, Func<Task<bool>> isReplayAvailable,
            Action<bool> setSharing, AdditionalBonusGameParams additionalBonusGameParams, CancellationTokenSource cancellationTokenSource)
            : base(getEngineFunc, getProcessorFunc, isReplayAvailable, setSharing, additionalBonusGameParams, cancellationTokenSource)
        {
        }

        public void AddBonusPopupHolder(string holderId, SimpleJackpotPopupHolder holder)
        {
            _popupHolders[holderId] = holder;
        }
    }
}
