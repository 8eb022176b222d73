/*
 * Shows a single shiny album completion popup and handles collecting its coins. If the view
 * context is no longer alive, it completes without showing anything. Otherwise it wires the
 * collect button, loads the cover image and opens the view modally; the presenter completes when
 * the modal ends. At the same time it plays the intro animation, waits, then counts the coin text
 * up from zero to the reward. A failure during animation shows an error presenter and then
 * completes. Clicking collect runs the collect child and then completes. Disposal releases the
 * album's balance entry and unwires the button.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using SF.Common;
using SF.Common.Network;
using SF.Common.Time;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.View;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.AlbumCompletedCollect.Presenter;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Model;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Shiny.Single.View;
using BRITEVEX.SlotoCardsV2.Completion.Component;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Shiny.Single.Presenter
{
	internal class ShinyAlbumCompletedPresenter : PresenterBase
	{
		private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(ShinyAlbumCompletedPresenter));
		
		/// <summary>
		/// Wait passed to the delay wrapper after the intro animation starts, before the coin
		/// count-up begins.
		/// </summary>
		private const int PopupIntroAnimTime = 1300;
		/// <summary>
		/// Duration passed to the progress animator for counting the coins from 0 to CoinsReward.
		/// </summary>
		private const int CoinsAnimationDuration = 3000;
		
		private readonly AlbumCompletedInfo _albumCompletedInfo;

		private readonly IViewContext _viewContext;
		private readonly IShinyAlbumCompletedPopupView _view;
		private readonly IProgressAnimatorAsync _progressAnimator;
		private readonly IWebImageLoader _webImageLoader;
		private readonly IGamerSettings _gamerSettings;
		private readonly IBalanceProvider _balanceProvider;
		private readonly IOverlay _overlay;
		private readonly IDelayWrapper _delayWrapper;

		public ShinyAlbumCompletedPresenter(
			Parameters parameters,
			IViewContext viewContext,
			IShinyAlbumCompletedPopupView view,
			IProgressAnimatorAsync progressAnimator,
			IWebImageLoader webImageLoader,
			IGamerSettings gamerSettings,
			IOverlay overlay,
			IDelayWrapper delayWrapper,
			IBalanceProvider balanceProvider)
		{
			_albumCompletedInfo = parameters.CompletedAlbum;
			_view = view;
			_progressAnimator = progressAnimator;
			_webImageLoader = webImageLoader;
			_gamerSettings = gamerSettings;
			_overlay = overlay;
			_delayWrapper = delayWrapper;
			_balanceProvider = balanceProvider;
			_viewContext = viewContext;
		}

		protected override Task OnInitialize()
		{
			if (!_viewContext.IsAlive)
			{
				Log.Warn("ViewContext has been disposed, can't show the Album Completion popup.");
				Complete();
				return Task.FromResult(Unit.Nothing);
			}

			Subscribe();
			InitializeView(_albumCompletedInfo);

			ShowAlbumCompletedPopup()
				.Catch(ex => { }, Unit.Nothing, DisposeToken)
				.Then(Complete, DisposeToken);

			// Runs alongside the open modal rather than after it. The coin animation starts only
			// when the intro wait has finished.
			Observable.FromAsync(() => PlayPopupOpenAnimation())
				.Then(x => AnimateCoinsReward(), DisposeToken)
				.Catch(OnException, DisposeToken);

			return Task.CompletedTask;
		}

		protected override void OnDispose()
		{
			// Releases the balance entry keyed by the album id's string form, whichever way the
			// popup ended.
			_balanceProvider.Balance.ReleaseBalance(_albumCompletedInfo.AlbumId.ToString());
			Unsubscribe();
		}

		private void InitializeView(AlbumCompletedInfo albumCompletedInfo)
		{
			var webImageNode = new WebImageNode(_view.SceneGame, _webImageLoader, true);
			webImageNode.Url = albumCompletedInfo.CoverUrl;
			_view.SetLogo(webImageNode);
		}

		private async Task<Unit> ShowAlbumCompletedPopup()
		{
			// The child view context is disposed as soon as the modal returns.
			using (var childViewContext = _viewContext.CreateChild())
			{
				await childViewContext.ShowModal(_view, DisposeToken);
			}

			return Unit.Nothing;
		}

		private async Task<Unit> PlayPopupOpenAnimation()
		{
			_view.PlayPopupOpenAnimation();
			await _delayWrapper.Delay(PopupIntroAnimTime);
			return Unit.Nothing;
		}

		private Task<Unit> AnimateCoinsReward()
		{
			return _progressAnimator.AnimateAsync(
				_view.SceneGame.FramePulse,
				0d,
				_albumCompletedInfo.CoinsReward,
				CoinsAnimationDuration,
				DisposeToken,
				value =>
				{
					// Every intermediate animated value is shown with comma grouping, for example
					// 12500 as "12,500".
					var text = value.ToCommaSeparatedString();
					_view.SetRewardCoins(text);
				});
		}

		private void OnCollectClicked()
		{
			// If collecting fails, the presenter just completes, with no error popup.
			Observable.FromAsync(() => Collect())
				.Catch(ex =>
				{
					Complete();
				}, Unit.Nothing, DisposeToken);
		}

		private Task<Unit> Collect()
		{
			// The click handler is unwired first, so a second click while collecting cannot start
			// another collect child.
			Unsubscribe();
			var collectPresenterParameters = new AlbumCompletedCollectPresenter.Parameters(_albumCompletedInfo, _view.CoinsTarget);
			return AddChild<AlbumCompletedCollectPresenter, AlbumCompletedCollectPresenter.Parameters>(collectPresenterParameters)
				.ObserveWithResult()
				.Then(x => {
					Complete();
				}, DisposeToken);
		}

		private Task<Unit> OnException(Exception e)
		{
			// The overlay is hidden before the error presenter appears. The presenter completes
			// after the error child finishes.
			_overlay.HideOverlay();
			return AddChild<ErrorPresenter>().Observe()
				.Then(Complete, DisposeToken);
		}

		private void Subscribe()
		{
			_view.CollectClicked += OnCollectClicked;
		}

		private void Unsubscribe()
		{
			_view.CollectClicked -= OnCollectClicked;
		}

		public class Parameters
		{
			public Parameters(AlbumCompletedInfo completedAlbum)
			{
				CompletedAlbum = completedAlbum;
			}

			public AlbumCompletedInfo CompletedAlbum { get; }
		}
	}
}
