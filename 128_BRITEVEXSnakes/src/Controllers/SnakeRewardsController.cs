/*
 * Routes snakes board rewards to popups by SKU. The constructor fills a registry that maps each
 * SKU to a handler, and the base rewards controller reads it through PrizesHandlersRegistry. Coin
 * rewards choose a popup by reward source, while dice and multiplier rewards have fixed popups.
 * Reroll and polls use inherited handlers. Trigger and ChoosePromoSource give the base class the
 * snakes-specific values.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EventBus;
using SF.Common.Model;
using SF.Common.View;
using BRITEVEX.BoardGame.API.Model.Reward;
using BRITEVEX.BoardGame.Controller;
using BRITEVEX.ChoosePromo.API;
using BRITEVEX.Messaging;
using BRITEVEX.Snakes.Prizes.UI;

namespace BRITEVEX.Snakes.Controllers
{
	public class SnakeRewardsController : BoardRewardsController
	{
		private readonly Dictionary<SkuId, Func<BoardRewardModel, Task>> _prizesHandlersRegistry;
		protected override Dictionary<SkuId, Func<BoardRewardModel, Task>> PrizesHandlersRegistry => _prizesHandlersRegistry;
		protected override string Trigger => "SNL";
		protected override ChoosePromoSourceType ChoosePromoSource => ChoosePromoSourceType.Snake;

		public SnakeRewardsController(BoardRewardsControllerParameters parameters, UIFactory uiFactory, IOverlayFactory overlayFactory,
			ISlotomaniaMessagingService messagingService, IEventBusService eventBusService,
			ChoosePromoShowCommandsProxy choosePromoCommandsProxy) : base(parameters, uiFactory, overlayFactory, messagingService,
			eventBusService, choosePromoCommandsProxy)
		{
			// The registry is built once per instance, and an SKU not listed here has no handler
			// in this class.
			_prizesHandlersRegistry = new Dictionary<SkuId, Func<BoardRewardModel, Task>>
			{
				{ SkuIdConstants.Coins, ShowCoinsPrizePopup },
				{ SkuIdConstants.SnakeDice, ShowSnakeDicePrizePopup },
				{ SkuIdConstants.BoardMultiplier, ShowSnakeMultiplierPrizePopup },
				{ SkuIdConstants.BoardReRoll, FalseResult },
				{ SkuIdConstants.BoardPollsPopup, ShowAvailablePollsPopup }
			};
		}

		private Task ShowCoinsPrizePopup(BoardRewardModel rewardModel)
		{
			// Any source other than the three listed falls back to the mid-board coins popup, the
			// same popup MidBoard gets.
			switch (rewardModel.Source)
			{
				case BoardRewardSourceType.MidBoard:
					return ShowPrizePopup<SnakeMidBoardCoinsPrizePopup>(rewardModel);
				case BoardRewardSourceType.Final:
					return ShowPrizePopup<SnakeFinalCoinsPrizePopup>(rewardModel);
				case BoardRewardSourceType.Challenge:
					return ShowPrizePopup<SnakeChallengePrize>(rewardModel);
				default:
					return ShowPrizePopup<SnakeMidBoardCoinsPrizePopup>(rewardModel);
			}
		}

		private Task ShowSnakeDicePrizePopup(BoardRewardModel rewardModel)
		{
			return ShowPrizePopup<SnakeDicePrizePopup>(rewardModel);
		}

		private Task ShowSnakeMultiplierPrizePopup(BoardRewardModel rewardModel)
		{
			return ShowPrizePopup<SnakeMultiplierPrizePopup>(rewardModel);
		}
	}
}
