/*
 * Runs the card gift flow started from the card info screen. On initialization it executes the
 * gift coupons command that shows the send gifts popup for card coupons with this presenter's own
 * child view context, then refreshes the album state through the interactor behind an overlay, and
 * completes. Any failure hides the overlay and shows an error presenter, completing after that
 * presenter finishes.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Card.Info.Presenter
{
	using System;
	using System.Threading.Tasks;
	using SF.Common.Controllers.Infra;
	using Monosyne;
	using SF.Common;
	using SF.Common.UI;
	using SF.Common.View;
	using Viper.Extensions.ErrorHandlingV2.Presenter;
	using EventBusExtensions.Commands;
	using GiftCoupons.API.Command;
	using GiftCoupons.API.Model;
	using BRITEVEX.SlotoCardsV2.Album.Card.Info.Interactor;
	using BRITEVEX.Viper;

	internal class CardInfoSendGiftPresenter : PresenterBase
	{
		private readonly CardsSendGiftParameters _parameters;
		private readonly IViewContext _viewContext;
		private readonly GenericCommandProxy _genericCommandProxy;
		private readonly ICardInfoSendGiftInteractor _interactor;
		private readonly ControllerBase _controller;
		private readonly IOverlay _overlay;

		public CardInfoSendGiftPresenter(
			ControllerBase controller,
			CardsSendGiftParameters parameters,
			IViewContext viewContext,
			GenericCommandProxy genericCommandProxy,
			ICardInfoSendGiftInteractor interactor,
			IOverlay overlay)
		{
			_controller = controller;
			_parameters = parameters;
			// This presenter owns a child of the caller's context, passes it to the popup command
			// and disposes it in OnDispose.
			_viewContext = viewContext.CreateChild();
			_genericCommandProxy = genericCommandProxy;
			_interactor = interactor;
			_overlay = overlay;
		}

		/// <inheritdoc />
		protected override Task OnInitialize()
		{
			Observable.FromAsync(SendGift)
				.Then(OnGiftSent, DisposeToken)
				.Then(Complete, DisposeToken)
				.Catch(OnException, DisposeToken);
			return Task.CompletedTask;
		}

		/// <inheritdoc />
		protected override void OnDispose()
		{
			_viewContext.Dispose();
		}

		private async Task<bool> SendGift()
		{
			// The command's result is discarded; the method returns true once the command's task
			// completes.
			await _genericCommandProxy.Execute("BRITEVEX.GiftCoupons", "ShowSendGiftsPopup", new SendGiftsCommandParams(
				_controller,
				CouponType.Card,
				null,
				false,
				_viewContext)
				);
			return true;
		}

		private Task<Unit> OnGiftSent(bool hasSent)
		{
			if (hasSent == false)
				return Task.FromResult(Unit.Nothing);

			_overlay.ShowOverlay();
			// The refresh uses the album from the parameters and the interactor's current
			// iteration; the overlay is hidden when it finishes or in OnException.
			return Observable.FromAsync(() => _interactor.UpdateState(_parameters.AlbumId, _interactor.CurrentIteration))
				.Then(_ => _overlay.HideOverlay(), DisposeToken)
				.Catch(OnException, DisposeToken);
		}

		private Task<Unit> OnException(Exception exception)
		{
			_overlay.HideOverlay();

			return AddChild<ErrorPresenter>()
				.Observe()
				.Then(Complete, DisposeToken);
		}

		/// <summary>
		/// Get-only card and album ids handed over by the card info presenter.
		/// </summary>
		internal sealed class CardsSendGiftParameters
		{
			public CardsSendGiftParameters(int cardId, int albumId)
			{
				PresetCardId = cardId;
				AlbumId = albumId;
			}

			public int PresetCardId { get; }
			public int AlbumId { get; }
		}
	}
}
