/*
 * XML-engine bonus preloader used when no start request should be sent. Everything else comes from
 * the XML base strategy, and the start response is a ready-made empty one.
 */
using System.Threading.Tasks;
using DynamicConfig.API;
using MinigameEngine.Core.Configuration;
using MinigameEngine.Infrastructure.Configuration;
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
    public class NoRequestBonusXmlPreloaderStrategy : AbstractBonusXmlPreloaderStrategy
    {
        /// <summary>
        /// Delegate signature for creating this strategy with a game id, bonus id, restore flag and
        /// spin response.
        /// </summary>
        public delegate NoRequestBonusXmlPreloaderStrategy Factory(int gameId, int bonusId, bool isRestored, SpinResponseEx spinResponse);

        public NoRequestBonusXmlPreloaderStrategy(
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
        /// Wraps a new empty CommonResponse in an already completed task, so no network call is
        /// made and the response is available at once.
        /// </summary>
        protected override Task<MachinesRequestResult<CommonResponse>> GetStartBonusResponse()
        {
            return Task.FromResult(new MachinesRequestResult<CommonResponse>(new CommonResponse()));
        }
    }
}
