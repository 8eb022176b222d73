/*
 * Collector for "surprise_gift" rewards. It reloads the active boosters only when the first
 * reward's SKU is one of three booster-related SKUs; for any other SKU it completes at once.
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
	public class LevelMapSurpriseGiftRewardCollector : LevelMapRewardCollectorBase
	{
		private readonly IBoostersService _boostersService;

		public LevelMapSurpriseGiftRewardCollector(ICommandFactory commandFactory, IEventBusPublisher eventBusPublisher, IBoostersService boostersService) :
			base(commandFactory, eventBusPublisher)

		{
			_boostersService = boostersService;
		}

		public override string RewardType => "surprise_gift";

		public override Task AfterCollectionFlow(IControllerBase controller, LevelMapRewardModel[] rewards, CancellationToken token)
		{
			// Only the first reward is inspected, and the array must not be empty.
			switch (rewards[0].SkuId)
			{
				case LevelMapSkuId.InstantBallinkoBoards:
				case LevelMapSkuId.DoubleIncomeBallinko:
				case LevelMapSkuId.StarDice:
					// The controller's stop token takes priority, and the token parameter is used
					// only when no controller is given.
					return _boostersService.GetActiveBoosters(controller != null ? controller.StopToken : token);
				default:
					return Task.CompletedTask;
			}
		}
	}
}
