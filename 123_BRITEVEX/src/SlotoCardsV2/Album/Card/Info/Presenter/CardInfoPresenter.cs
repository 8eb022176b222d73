/*
 * Shows a modal with a card's details and its ask and gift actions. Initialization subscribes to
 * the view's buttons, fetches fresh trading state behind an overlay, fills the view through the
 * view data factory, then shows the modal and completes once the modal task ends. A cooldown
 * starts a child timer whose completion fetches the state again and rebuilds the view. Asking goes
 * through the interactor, and gifting hands off to a child gift presenter that receives this
 * presenter's child view context.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Card.Info.Presenter
{
	using BRITEVEX.SlotoCardsV2.Album.Card.Timer.View;
	using System;
	using System.Linq;
	using SF.Common.UI.ViewContext;
	using System.Threading.Tasks;
	using Autofac;
	using EventBus.Extensions.RemoteApi;
	using Monosyne;
	using Monosyne.Scene.V3;
	using Presenter;
	using SF.Common;
	using SF.Common.UI;
	using SF.Common.View;
	using Viper.Extensions.ErrorHandlingV2.Presenter;
	using EventBusExtensions.Commands;
	using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
	using BRITEVEX.SlotoCardsV2.Album.Card.Timer.Presenter;
	using BRITEVEX.SlotoCardsV2.Album.Card.Trading.Interactor;
	using BRITEVEX.SlotoCardsV2.Album.Card.Trading.Presenter;
	using BRITEVEX.SlotoCardsV2.Album.Common.Model;
	using BRITEVEX.Viper;
	using BRITEVEX.SlotoCardsV2.Album.Card.Info.View;
	using BRITEVEX.SlotoCardsV2.Album.Card.Timer;
	using BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins;

	internal class CardInfoPresenter : PresenterBase
	{
		private readonly ITradeStateInteractor _interactor;
		private readonly ICardInfoView _view;
		private readonly IViewContext _viewContext;
		private readonly ICardInfoViewDataFactory _cardInfoViewDataFactory;
		private readonly CardState _cardState;
		private readonly GenericCommandProxy _commandProxy;
		private readonly IOverlay _overlay;
		private readonly IAlbumSkin _skin;

		public CardInfoPresenter(
		    ITradeStateInteractor interactor
		  , ICardInfoView view
		  , IViewContext viewContext
		  , ICardInfoViewDataFactory cardInfoViewDataFactory
		  , CardState cardState
		  , GenericCommandProxy commandProxy
		  , IOverlay overlay
		  , IAlbumSkin skin)
		{
			_interactor = interactor;
			_view = view;
			// The presenter owns this child context and disposes it in OnDispose; the gift
			// presenter receives it as its parent context.
			_viewContext = viewContext.CreateChild();
			_cardInfoViewDataFactory = cardInfoViewDataFactory;
			_cardState = cardState;
			_commandProxy = commandProxy;
			_overlay = overlay;
			_skin = skin;
		}

		/// <inheritdoc />
		protected override Task OnInitialize()
		{
			// Handlers are attached before the first fetch, independent of whether it succeeds,
			// and OnDispose detaches them.
			Subscribe();

			// The modal is shown only after the first fetch and view update have run; the Catch
			// routes failures to the error presenter, and the presenter completes after the modal
			// task finishes.
			UpdateTradingState()
				.Then(ShowPopup, DisposeToken)
				.Catch(OnException, DisposeToken)
				.Then(Complete, DisposeToken);

			return Task.CompletedTask;
		}

		/// <inheritdoc />
		protected override void OnDispose()
		{
			_viewContext.Dispose();
			Unsubscribe();
		}

		private Task<Unit> UpdateTradingState()
		{
			_overlay.ShowOverlay();
			// The overlay shown above is hidden in UpdateView on success or in OnException on
			// failure.
			return Observable.FromAsync(() => _interactor.UpdateTradingState(DisposeToken))
				.Then(UpdateView, DisposeToken)
				.Catch(OnException, DisposeToken);
		}

		private async Task<Unit> UpdateView(TradingState tradingState)
		{
			_overlay.HideOverlay();

			bool isRequested = false;
			// Only the cooldown case can add a timer and read the requested flag; every other
			// availability leaves isRequested false.
			switch (tradingState.TradeAvailability)
			{
				case TradeAvailability.Cooldown:
					if (tradingState.TradingCooldown > 0)
					{
						// TradingCooldown is read as ticks: for example 36,000,000,000 ticks is
						// 3,600 seconds, so the timer gets 3,600,000 ms.
						float cooldown = (float)TimeSpan.FromTicks(tradingState.TradingCooldown).TotalMilliseconds;
						// When the timer finishes, the state is fetched again, which rebuilds the
						// view and can start a new timer.
						AddChild<TimerPresenter, ITimerView, TimerData>(_view, new TimerData(cooldown))
							.Observe()
							.Then(UpdateTradingState, DisposeToken);
					}

					isRequested = _interactor.RequestedCards.Contains(_cardState.Id);
					break;
			}

			bool isGiftingEnabled = _interactor.IsGiftingEnabled;
			if (isGiftingEnabled)
			{
				// The gift limit command is consulted only when the player holds a duplicate; a
				// true result turns gifting off.
				if(_cardState.Count > 1)
					isGiftingEnabled = ((bool)await _commandProxy.Execute("BRITEVEX.SlotoCardsV2","CheckGiftCardLimit", null))==false;
			}
						
			CardInfoViewData viewData = _cardInfoViewDataFactory.CreateCardInfoViewData(_cardState, tradingState, isGiftingEnabled, isRequested, _skin.IsPossibleShinyCardIndicationEnabled);
			_view.SetData(viewData);
			return Unit.Nothing;
		}

		private async Task<Unit> ShowPopup()
		{
			await _viewContext
				.ShowModal(_view, DisposeToken, ViewContext.ShowingBehaviors<AbstractNode>.SnapshotBackShowingBehavior().ConfigureFade((settings) =>
				{
					settings.Duration = 10.0f;
					settings.FadeTo = 0.9f;
				}));
			return Unit.Nothing;
		}

		private Task<Unit> OnException(Exception exception)
		{
			_overlay.HideOverlay();

			return AddChild<ErrorPresenter>()
				.Observe()
				.Then(Complete, DisposeToken);
		}

		private void Subscribe()
		{
			_view.AskButtonClicked += OnAskButtonClicked;
			_view.SendGiftClicked += OnSendButtonClicked;
		}

		private void Unsubscribe()
		{
			_view.AskButtonClicked -= OnAskButtonClicked;
			_view.SendGiftClicked -= OnSendButtonClicked;
		}

		private void OnAskButtonClicked()
		{
			Observable.FromAsync(AskCard)
				.Catch(OnException, DisposeToken);
		}

		private async Task<Unit> AskCard()
		{
			// Uses the last cached trading state rather than fetching a new one before deciding.
			TradingState state = _interactor.TradingState.Value;
			switch (state.TradeAvailability)
			{
				case TradeAvailability.None:
				case TradeAvailability.Cooldown:
					//There could be situation when asking became impossible right in the moment user tries to ask.
					//In this case nothing will be done
					break;

				case TradeAvailability.NotInClan:
					await AddChild<TradeJoinClanPresenter>().Observe().Then(Complete, DisposeToken);
					break;

				default:
					_overlay.ShowOverlay();
					CardTradeInfo requestResult = await _interactor.AskCard(_cardState.Id, DisposeToken);
					_overlay.HideOverlay();

					// The presenter may have completed while the request was pending; in that case
					// the result is ignored.
					if (Completed)
						break;

					switch (requestResult.RequestResult)
					{
						case CardTradeRequestResult.Success:
							await UpdateView(requestResult.TradingState);
							break;

						case CardTradeRequestResult.UserNotInClan:
							await AddChild<TradeJoinClanPresenter>().Observe().Then(Complete, DisposeToken);
							break;

						default:
							// The error child is added without waiting on it, so this presenter
							// stays open.
							AddChild<ErrorPresenter>();
							break;
					}
					break;
			}

			return Unit.Nothing;
		}

		private void OnSendButtonClicked()
		{
			// Once the gift flow ends, this presenter completes as well.
			Observable.FromAsync(SendCardGift)
				.Then(Complete, DisposeToken)
				.Catch(OnException, DisposeToken);
		}

		private async Task<Unit> SendCardGift()
		{
			var parameters = new CardInfoSendGiftPresenter.CardsSendGiftParameters(_cardState.Id, _cardState.Config.AlbumId);
			await AddChild<CardInfoSendGiftPresenter, CardInfoSendGiftPresenter.CardsSendGiftParameters, IViewContext>(parameters, _viewContext)
				.Observe()
				.Then(Complete, DisposeToken);
			return Unit.Nothing;
		}
	}
}
