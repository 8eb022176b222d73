/*
 * XML-engine bonus preloader that sends a real start request. It starts the request during
 * initialization and hands that pending task to the base flow as the start response.
 */
using System.Threading;
using System.Threading.Tasks;
using DynamicConfig.API;
using MinigameEngine.Core.Configuration;
using MinigameEngine.Infrastructure.Configuration;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.MiniGames.Events;
using BRITEVEX.Machines.MiniGames.Infra;
using BRITEVEX.Machines.Networking.API;
using BRITEVEX.Machines.Networking.Common;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.MachineButtonControllerService;

namespace BRITEVEX.Machines.Controllers.PreloaderStrategy
{
    public class RequestBonusXmlPreloaderStrategy : AbstractBonusXmlPreloaderStrategy
    {
        public delegate RequestBonusXmlPreloaderStrategy Factory(int gameId, int bonusId, bool isRestored,
            SpinResponseEx spinResponse);

        public RequestBonusXmlPreloaderStrategy(
            IExecutionStrategies executionStrategies,
            MachinesExecutionStrategies machinesExecutionStrategies,
            MachinesResourceFactory resourceFactory,
            MachinesSceneFactory sceneFactory,
            IGameApi gameApi)
            : base(
                executionStrategies,
                machinesExecutionStrategies,
                resourceFactory,
                sceneFactory,
                gameApi)
        {
        }

        /// <summary>
        /// The request is started before the rest of initialization, so it runs while the base
        /// continues its work.
        /// </summary>
        protected override void ContinueInit(IViewContext viewContext, CancellationToken stopToken)
        {
            StartRequestTask(viewContext, stopToken);
            base.ContinueInit(viewContext, stopToken);
        }

        /// <summary>
        /// Returns the task started in ContinueInit, so ContinueInit must run before this is
        /// awaited.
        /// </summary>
        protected override Task<MachinesRequestResult<CommonResponse>> GetStartBonusResponse()
        {
            return StartBonusRequestTask;
        }
    }
}
