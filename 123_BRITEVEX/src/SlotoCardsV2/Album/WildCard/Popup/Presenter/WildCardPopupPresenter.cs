/*
 * Runs the wild card picking popup. It fills the view from the game info, starts a countdown when
 * an expiry is still ahead, and shows the view as a modal in its own child context. It completes
 * with the game id and the chosen wedge id, or -1 when nothing is chosen. View events drive a
 * single selection, and close, add and expiry each go through a child popup.
 */
using SF.Common;
using SF.Common.UI;
using SF.Common.View;
using System;
using System.Threading.Tasks;
using Core;
using Monosyne;
using Monosyne.Ext;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.View;
using BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.View;
using BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.View.ViewData;
using BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Model;
using BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Presenter;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.Presenter
{
	internal class WildCardPopupPresenter : PresenterBase<WildCardGamePlayInfo>
	{
		private readonly IWildCardPopupView _view;
		private readonly IWildCardsViewDataFactory _viewDataFactory;
		private readonly IViewContext _viewContext;
		private readonly WildCardGameFullInfo _gameInfo;
		/// <summary>
		/// Starts true, so the view first lists only missing cards; the filter button toggles it.
		/// </summary>
		private bool _showingOnlyMissingCards = true;
		/// <summary>
		/// Null means no card is picked, and every result built from it then carries wedge id -1.
		/// </summary>
		private WildCardItemViewData _selectedCardData;

		public WildCardPopupPresenter(IWildCardPopupView view,
			IWildCardsViewDataFactory viewDataFactory,
			IViewContext viewContext,
			WildCardGameFullInfo gameInfo)
		{
			_view = view;
			_viewDataFactory = viewDataFactory;
			// The modal and all child popups use this child context, which OnDispose disposes.
			_viewContext = viewContext.CreateChild(default);
			_gameInfo = gameInfo;
		}

		protected override Task OnInitialize()
		{
			Subscribe();
			InitializeView();

			// Not awaited, so OnInitialize returns at once; when the modal finishes, the presenter
			// completes with the current selection.
			Observable.FromAsync(ShowPopup)
				.Then(() => Complete(CreateResultInfo()), this.DisposeToken)
				.Catch<Unit>(OnException, this.DisposeToken);

			return Task.CompletedTask;
		}

		protected override void OnDispose()
		{
			Unsubscribe();
			_viewContext.Dispose();
		}

		private void InitializeView()
		{
			var viewData = CreateViewData(_gameInfo);
			_view.SetData(viewData);

			// Both values are Unix milliseconds, and reaching the timestamp exactly already counts
			// as expired.
			var isExpired = _gameInfo.HasExpiration && DateTime.UtcNow.ToUnixTimeTotalMilliseconds() >= _gameInfo.ExpirationTimestampUtc;
			if (_gameInfo.HasExpiration && !isExpired)
			{
				_view.ShowTimer();

				// Remaining time in ms: an expiry 10,000 ms after now gives a 10,000 ms countdown.
				var timerData = new TimerData(_gameInfo.ExpirationTimestampUtc - DateTime.UtcNow.ToUnixTimeTotalMilliseconds());
				AddChild<TimerPresenter, ITimerView, TimerData>(_view, timerData);
			}
			else
			{
				_view.HideTimer();
			}

			_view.ShowOnlyMissingCards(_showingOnlyMissingCards);
		}

		private WildCardsViewData CreateViewData(WildCardGameFullInfo gameInfo)
		{
			// Passes -1 when nothing is selected; otherwise the factory marks the item whose card
			// id matches.
			return _viewDataFactory.CreateViewData(gameInfo, _selectedCardData?.CardViewData.Id ?? -1);
		}

		private async Task<Unit> ShowPopup()
		{
			await _viewContext.ShowModal(_view, DisposeToken);
			return Unit.Nothing;
		}

		private void OnPopupShown()
		{
			// Checks expiry again when the view opens, since the game may have expired after
			// InitializeView ran.
			if (_gameInfo.HasExpiration && DateTime.UtcNow.ToUnixTimeTotalMilliseconds() >= _gameInfo.ExpirationTimestampUtc)
			{
				ShowExpirationPopup();
			}
		}

		private void ShowExpirationPopup()
		{
			// Clearing the selection first makes the result carry wedge id -1.
			_selectedCardData = null;
			_view.HideTimer();

			AddChild<WildCardExpiredPresenter, IViewContext>(_viewContext)
				.Observe()
				.Then(() => Complete(CreateResultInfo()), DisposeToken);
		}

		private void Subscribe()
		{
			_view.Opened += OnPopupShown;
			_view.CardClicked += OnCardClicked;
			_view.AddToMyAlbumClicked += OnAddClicked;
			_view.CloseClicked += OnCloseClicked;
			_view.ShowOnlyMissingCardsClicked += OnMissingCardsFilterClicked;
		}

		private void Unsubscribe()
		{
			_view.Opened -= OnPopupShown;
			_view.CardClicked -= OnCardClicked;
			_view.AddToMyAlbumClicked -= OnAddClicked;
			_view.CloseClicked -= OnCloseClicked;
			_view.ShowOnlyMissingCardsClicked -= OnMissingCardsFilterClicked;
		}
		
		private void OnCardClicked(IWildCardItemView itemView)
		{
			// A first pick selects the card and enables adding. Clicking the picked card again
			// deselects it and disables adding. Clicking another card moves the selection, and
			// adding stays enabled.
			if (_selectedCardData == null)
			{
				_selectedCardData = itemView.Data;
				_selectedCardData.SetSelected(true);
				itemView.Select();
				_view.SetAddingEnabled(true);
				
				return;
			}

			if (_selectedCardData.CardViewData.Id == itemView.Data.CardViewData.Id)
			{
				_selectedCardData.SetSelected(false);
				_selectedCardData = null;
				itemView.Deselect();
				_view.SetAddingEnabled(false);
				
				return;
			}

			_selectedCardData.SetSelected(false);
			_view.DeselectAll();

			_selectedCardData = itemView.Data;
			_selectedCardData.SetSelected(true);
			itemView.Select();
		}

		private void OnCloseClicked()
		{
			// Games with an expiry show the warning first; only a Close result completes the
			// presenter, and any other result leaves the popup open.
			if (_gameInfo.HasExpiration)
			{
				var timerParameters = new WildCardWarningPresenter.Parameters(_gameInfo.ExpirationTimestampUtc);
				
				AddChild<WildCardWarningPresenter, WildCardWarningPresenter.Parameters, IViewContext>(timerParameters, _viewContext)
					.ObserveWithResult()
					.Then(OnWarningScreenClosed, this.DisposeToken);

				return;
			}

			_selectedCardData = null;
			Complete(CreateResultInfo());
		}

		private void OnAddClicked()
		{
			// Does nothing without a selection; the confirmation completes the presenter only on
			// Confirm, keeping the selected wedge id.
			if (_selectedCardData == null)
			{
				return;
			}

			AddChild<WildCardConfirmationPresenter, IViewContext, BRITEVEX.SlotoCardsV2.Album.Card.Common.View.CardViewData>(_viewContext, _selectedCardData.CardViewData)
				.ObserveWithResult()
				.Then(OnConfirmationScreenClosed, this.DisposeToken);
		}
		
		private void OnMissingCardsFilterClicked()
		{
			if (_showingOnlyMissingCards)
			{
				_showingOnlyMissingCards = false;
			}
			else
			{
				_showingOnlyMissingCards = true;

				// Turning the filter back on drops a selected card that is already owned (Exists);
				// a selected missing card stays selected.
				if (_selectedCardData != null && _selectedCardData.Exists)
				{
					_selectedCardData.SetSelected(false);
					_view.DeselectAll();
					_selectedCardData = null;
					_view.SetAddingEnabled(false);
				}
			}
			
			_view.ShowOnlyMissingCards(_showingOnlyMissingCards);
		}

		private Task<Unit> OnWarningScreenClosed(CloseWarningResult result)
		{
			if (result == CloseWarningResult.Close)
			{
				_selectedCardData = null;
				Complete(CreateResultInfo());
			}

			return Task.FromResult(Unit.Nothing);
		}

		private Task<Unit> OnConfirmationScreenClosed(ConfirmationResult result)
		{
			if (result == ConfirmationResult.Confirm)
			{
				Complete(CreateResultInfo());
			}

			return Task.FromResult(Unit.Nothing);
		}

		private Task<Unit> OnException(Exception exception)
		{
			return AddChild<ErrorPresenter>()
				.Observe()
				.Then(() =>
				{
					// An error gives wedge id -1, whatever was selected.
					Complete(new WildCardGamePlayInfo(_gameInfo.GameId, -1));
				}, this.DisposeToken);
		}

		private WildCardGamePlayInfo CreateResultInfo()
		{
			return new WildCardGamePlayInfo(_gameInfo.GameId, _selectedCardData?.WedgeId ?? -1);
		}
	}
}
