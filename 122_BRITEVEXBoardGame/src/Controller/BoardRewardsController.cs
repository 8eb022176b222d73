/*
 * Shows a board's reward popups one at a time and then completes; a registry supplied by the
 * subclass, keyed by reward SKU, picks the handler for each reward. While the controller is active
 * it listens for poll-assignment messages and keeps the id of the last poll whose trigger type
 * matches the subclass's Trigger, so a handler can open the choose-promo flow for that poll.
 * Free-coins rewards can start a coin fly animation that closes the popup when the animation
 * finishes or when the controller stops. The subscription is taken in OnInitialize and dropped in
 * OnStop; _isStopped covers a subscription that arrives after the stop.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core;
using Monosyne;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using BRITEVEX.Analytics;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.BoardGame.API.Model.Reward;
using BRITEVEX.BoardGame.Layouts;
using BRITEVEX.BoardGame.Settings;
using BRITEVEX.BoardGame.View;
using JetBrains.Annotations;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.BoardGame.API.Tutorial;
using SM.Limits.API.Settings;
using SM.Limits.View;
using System;
using SM.AdvSystemReward.Api;
using BRITEVEX.ChoosePromo.API;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.Common.View;
using SM.Email.API;
using SM.Email.View;
using BRITEVEX.Machines.Shared.Content;
using EventBus;
using EventBus.Extensions;
using EventBus.Subscription;
using Messaging;
using RemoteConfig.API;
using SF.Common.Components.UI.CheckBox;
using SF.Common.Messenger;
using SF.Common.Model;
using SF.RemoteConfig.Model;
using SM.EntryPoint.Shared.Events;
using BRITEVEX.Machines.Quest.API.UI;
using BRITEVEX.Messaging;
using SM.Cards;
using SM.Cards.API;
using SM.Cards.Api.Controllers;
using BRITEVEX.BoardGame.API;
using BRITEVEX.BoardGame.Model.Dto;
using BRITEVEX.BoardGame.Model.Dto.Rewards;
using BRITEVEX.BoardGame.Model.Dto.Rewards.SkuData;


namespace BRITEVEX.BoardGame.Controller
{
	public abstract class BoardRewardsController : UIControllerWithResultBase<Unit>
	{
		private readonly ChoosePromoShowCommandsProxy _choosePromoCommandsProxy;

		private readonly BoardRewardsListModel _boardRewardsListModel;
		private readonly string _boardName;

		/// <summary>
		/// Maps a reward SKU to the async handler that shows it; a reward whose SKU has no entry is
		/// skipped without a popup.
		/// </summary>
		protected abstract Dictionary<SkuId, Func<BoardRewardModel, Task>> PrizesHandlersRegistry { get; }
		private readonly ISlotomaniaMessagingService _messagingService;
		private readonly IEventBusService _eventBusService;

		private IDisposable _pollSubscriptionToken;
		/// <summary>
		/// Holds at most one poll id: a newer matching message overwrites it, and
		/// ShowAvailablePollsPopup clears it.
		/// </summary>
		private string _pollId;
		private bool _isStopped;

		private const string PollsMessageId = "polls.assignment";

		protected abstract string Trigger { get; }
		protected abstract ChoosePromoSourceType ChoosePromoSource { get; }

		protected BoardRewardsController([NotNull] BoardRewardsControllerParameters parameters,
			UIFactory uiFactory,
			IOverlayFactory overlayFactory,
			[NotNull] ISlotomaniaMessagingService messagingService,
			[NotNull] IEventBusService eventBusService,
			[NotNull] ChoosePromoShowCommandsProxy choosePromoCommandsProxy
		) : base(uiFactory, overlayFactory)
		{
			_boardRewardsListModel = parameters.BoardRewardsListModel;
			_boardName = parameters.BoardName;
			_messagingService = messagingService;
			_eventBusService = eventBusService;
			_choosePromoCommandsProxy = choosePromoCommandsProxy;
		}

		public override bool HasFastInitialization => true;

		/// <summary>
		/// Fire-and-forget subscription. A poll message that arrives before the await finishes is
		/// not captured; a token that arrives after OnStop is disposed at once.
		/// </summary>
		protected override async void OnInitialize()
		{
			_pollSubscriptionToken =
				await _messagingService.Messenger.Subscribe<PollPayloadDto>(PollMessageHandler, PollsMessageId);
			if (_isStopped)
				_pollSubscriptionToken.DisposeIfNotNull();
		}

		/// <summary>
		/// Only a message whose trigger type equals Trigger stores its poll id; every message
		/// returns true, including ones that don't match.
		/// </summary>
		protected Task<bool> PollMessageHandler(Message<PollPayloadDto> m)
		{
			var mTriggerType = m.Payload.poll.data.triggerType;
			switch (mTriggerType)
			{
				case string source when source == Trigger:
					_pollId = m.Payload.poll.id;
					break;
			}

			return Task.FromResult(true);

		}

		protected override void OnStart()
		{
			ProceedPrizesPopups();
		}

		private async void ProceedPrizesPopups()
		{
			// Handlers are awaited in list order, so each popup closes before the next reward is
			// handled.
			foreach (var reward in _boardRewardsListModel.Rewards)
			{
				// user left controller
				if (!IsControllerAlive) return;

				if (PrizesHandlersRegistry.TryGetValue(reward.Sku.Id, out var handler))
					await handler(reward);
			}

			// Runs only after every reward has been handled; the early return inside the loop
			// leaves without calling Complete.
			Complete(Unit.Nothing);
		}

		protected async Task ShowPrizePopup<T>(BoardRewardModel rewardModel) where T : BaseBoardCoinsPrizePopup, IDisposable
		{
			// The using block disposes the popup once ViewContext.Show returns or throws.
			using (var prizePopup = UIFactory.CreateAndInitialize<T>())
			{
				prizePopup.WithRewardCell(rewardModel).WithBoardName(_boardName);

				// Only free-coins rewards start the balance animation on collect, using the coin
				// amount from the SKU data.
				if (rewardModel.Sku.Id == SkuId.FreeCoins)
				{
					prizePopup.CollectButtonClick += () => ShowBalanceAnimation(prizePopup, rewardModel.Sku.GetData<CoinsSkuDataDto>().amount);
				}

				if (_boardRewardsListModel.HasSlotoCardsReward)
				{
					prizePopup.WithSlotoCards();
				}

				await ViewContext.Show(prizePopup, StopToken);
			}
		}

		private void ShowBalanceAnimation(BaseBoardCoinsPrizePopup prizePopup, double coinsAmount)
		{
			// Starts empty so the handler can call DisposeAll before the real subscriptions exist.
			// The lambda captures the variable, so after the reassignment below it disposes both
			// subscriptions.
			var subscriptions = new IDisposable[] { };
			Action finishAnimationHandler = () =>
			{
				subscriptions.DisposeAll();
				prizePopup?.DoClose(Unit.Nothing);
			};

			subscriptions = new IDisposable[]
			{
				_eventBusService.SubscribeSimple("BRITEVEX.Arena:Coins", "CoinsAnimationFinished", finishAnimationHandler),
				StopToken.Register(finishAnimationHandler)
			};

			// Published after both subscriptions are in place, so a finish message sent in
			// response to the start is caught.
			_eventBusService.Publish("BRITEVEX.Arena:Coins", "StartCoinsAnimation",
				new CoinsFlyFixedAnimationParameters(prizePopup.CoinsAnimationContainerNode, coinsAmount));
		}

		protected async Task ShowAvailablePollsPopup(BoardRewardModel rewardModel)
		{
			// With no stored poll id no promo flow opens, but the id is still cleared below.
			if (!string.IsNullOrEmpty(_pollId))
			{
				var parameters = new ChoosePromoParams()
				{
					PollId = _pollId,
					SourceId = 0,
					SourceType = ChoosePromoSource
				};
				var ctx = new ChoosePromoContext(ViewContext, Canvas, parameters, StopToken);

				await _choosePromoCommandsProxy.Execute("ChoosePromo", "ChoosePromoShow", ctx);
			}
			_pollId = null;
		}

		/// <summary>
		/// Handler for SKUs that need no popup; it completes at once.
		/// </summary>
		protected Task FalseResult(BoardRewardModel rewardModel)
		{
			return Task.FromResult(Unit.Nothing);
		}

		protected override void OnStop()
		{
			// Records the stop for OnInitialize, which may still be awaiting its subscription and
			// disposes it when it arrives.
			_isStopped = true;
			_pollSubscriptionToken.DisposeIfNotNull();
		}

		protected override void OnDispose() { }
	}
}
