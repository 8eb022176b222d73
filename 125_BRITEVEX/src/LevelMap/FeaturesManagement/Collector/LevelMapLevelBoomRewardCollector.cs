/*
 * Collector for "level_boom_booster" rewards. After collection it reloads the active boosters
 * whatever the rewards contain. The service task is returned directly, so a failure or
 * cancellation there reaches whoever awaits the after-collection flow.
 */
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Boosters.API.Service;
using BRITEVEX.LevelMap.Api.Model;

namespace BRITEVEX.LevelMap.FeaturesManagement.Collector
{
    public class LevelMapLevelBoomRewardCollector : LevelMapRewardCollectorBase
    {
        private readonly IBoostersService _boostersService;

        public LevelMapLevelBoomRewardCollector(ICommandFactory commandFactory, IEventBusPublisher eventBusPublisher, IBoostersService boostersService) :
            base(commandFactory, eventBusPublisher)
        {
            // This is the boosters service whose active-booster query refreshes state after the
            // reward is granted.
            _boostersService = boostersService;
        }

        public override string RewardType => "level_boom_booster";

        /// <summary>
        /// Reloads active boosters using the controller's stop token, or the given token when the
        /// controller is null.
        /// </summary>
        public override Task AfterCollectionFlow(IControllerBase controller, LevelMapRewardModel[] rewards, CancellationToken token) =>
            _boostersService.GetActiveBoosters(controller?.StopToken ?? token);
    }
}
