/*
 * Runs the bomb-hit popup as a presenter that completes with an action result. OnInitialize
 * attaches the button handlers and starts a chain that loads the extra-pick payment option, adds
 * the optional gems view, the rewards layout and the web image, fills the popup, shows it modally
 * and then completes with Exit. Any failure in a chain goes to ShowError, which shows an error
 * presenter and completes with Nothing. Keep Playing opens the payments presenter and completes
 * only on a KeepPlaying result, after confirming the bomb. Give Up confirms the bomb only on the
 * last level. Handlers are detached while a click is being handled and reattached only when a
 * payment is not completed.
 */
using System.Threading.Tasks;
using Autofac;
using SF.Common.Controllers.Infra;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls;
using SF.Common.UI.Controls.V3;
using SF.Common.View;
using BRITEVEX.Viper;
using BRITEVEX.ElevatorMiniGame.Game.Analytics;
using BRITEVEX.ElevatorMiniGame.Game.BombScreen.OhNoScreen.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.BombScreen.OhNoScreen.View;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.ElevatorMiniGame.Game.Common.DynamicAssets;
using BRITEVEX.ElevatorMiniGame.Game.Common.Model;
using BRITEVEX.ElevatorMiniGame.Game.PaymentPage.Controller;
using BRITEVEX.ElevatorMiniGame.Game.PaymentPage.Presenter;
using BRITEVEX.ElevatorMiniGame.Game.Rewards.Presenter;
using BRITEVEX.ElevatorMiniGame.Game.Rewards.View;
using BRITEVEX.Viper.Extensions.GemsBalance.Presenter;
using BRITEVEX.Viper.Extensions.GemsBalance.View;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common;

namespace BRITEVEX.ElevatorMiniGame.Game.BombScreen.OhNoScreen.Presenter
{
	internal class ElevatorMiniGameOhNoPresenter : PresenterBase<ElevatorMiniGameActionResult>
	{
		private readonly IElevatorMiniGameOhNoPopup _popup;
		private readonly IElevatorMiniGameOhNoInteractor _interactor;
		private readonly IViewContext _viewContext;
		private readonly IUIFactory _uiFactory;
		private readonly ElevatorPaymentPageController _controller;
		private readonly IElevatorMiniGameDynamicAssetsManager _assetsManager;
		private readonly IElevatorMiniGameAnalytics _analytics;
		private readonly IWebImageLoader _webImageLoader;
		private WebImageNode _webImageNode;

		public ElevatorMiniGameOhNoPresenter(
			IElevatorMiniGameOhNoPopup popup
			, IElevatorMiniGameOhNoInteractor interactor
			, IViewContext viewContext
			, IUIFactory uiFactory
			, ElevatorPaymentPageController controller
			, IElevatorMiniGameDynamicAssetsManager assetsManager
			, IElevatorMiniGameAnalytics analytics 
			, IWebImageLoader webImageLoader)
		{
			_popup = popup;
			_interactor = interactor;
			_viewContext = viewContext;
			_uiFactory = uiFactory;
			_controller = controller;
			_assetsManager = assetsManager;
			_analytics = analytics;
			_webImageLoader = webImageLoader;
		}

		protected override Task OnInitialize()
		{
			Subscribe();

			// The order matters: the payment option is loaded before InitPopup reads the gem
			// price, and the popup is built fully before ShowModal. DisposeToken on every step
			// stops the chain once the presenter is disposed.
			Observable.FromAsync(() => _interactor.LoadExtraPickPaymentOption(DisposeToken))
				.Then(AddGemsView, DisposeToken)
				.Then(AddLayout, DisposeToken)
				.Then(InitDynamicImage, DisposeToken)
				.Then(InitPopup, DisposeToken)
				.Then(ShowPopup, DisposeToken)
				.Then(() => Complete(ElevatorMiniGameActionResult.Exit), DisposeToken)
				.Catch(ShowError, DisposeToken);


			// Returns at once because the chain is not awaited, so initialization does not wait
			// for the popup to close.
			return Task.FromResult(Unit.Nothing);
		}

		protected override void OnDispose()
		{
			Unsubscribe();
			// Null means InitDynamicImage never ran, so there is no node to detach.
			if(_webImageNode != null)
			{
				_popup.DynamicImagePlaceholder.RemoveChild(_webImageNode);
				_webImageNode = null;
			}
		}

		private Task<Unit> AddGemsView()
		{
			// The gems view is created only when the feature flag is on; otherwise the placeholder
			// stays empty.
			if (_interactor.IsGemsAvailable())
			{
				GemsBalanceView gemsBalanceView = _uiFactory.CreateAndInitialize<GemsBalanceView>();
				_popup.GemsPlaceholder.AddChild(gemsBalanceView);

				AddChild<GemsBalancePresenter, ControllerBase>(_controller, c =>
				{
					// The view is registered as externally owned, so the child presenter's Autofac
					// scope will not dispose it; the popup's placeholder holds it.
					c.RegisterInstance(gemsBalanceView)
						.As<IGemsBalanceView>()
						.ExternallyOwned();
				});
			}

			return Task.FromResult(Unit.Nothing);
		}

		private Task<Unit> AddLayout()
		{
			AddChild<ElevatorLayoutRewardsComponentPresenter>(c =>
			{
				// The popup itself serves as the layout holder, so the rewards presenter fills the
				// popup's reward placeholder.
				c.RegisterInstance(_popup).As<ILayoutRewardsComponentHolder>();
			});

			return Task.FromResult(Unit.Nothing);
		}

		private Task<Unit> InitPopup()
		{
			if(_popup != null)
			{
				// The cost is shown as a plain number string, for example a cost of 50 shows "50".
				_popup.SetKeepPlayingButtonPrice(_interactor.GetGemsAmount().ToString());
				_popup.SetFirstTimeMode(_interactor.IsTutorial());
			}
			return Task.FromResult(Unit.Nothing);
		}

		private async Task<Unit> ShowPopup()
		{
			using (IViewContext childViewContext = _viewContext.CreateChild())
			{
				// Awaits until the modal closes; the child context is disposed afterwards even if
				// showing throws.
				await childViewContext.ShowModal(_popup, DisposeToken);
			}
			return Unit.Nothing;
		}


		private Task<Unit> InitDynamicImage()
		{
			// The image is added to the first lose icon container through DynamicImagePlaceholder
			// and removed again in OnDispose.
			string dynamicImageUrl = _assetsManager.GetPopupAsset("oh_no_image");
			_webImageNode = new WebImageNode(_popup.SceneGame, _webImageLoader);
			_webImageNode.Url = dynamicImageUrl;
			_popup.DynamicImagePlaceholder.AddChild(_webImageNode);
			return Task.FromResult(Unit.Nothing);
		}

		

		/// <summary>
		/// Both Keep Playing buttons share this handler, and unsubscribing first keeps a second
		/// click from starting another purchase.
		/// </summary>
		private void OnKeepPlayingClicked()
		{
			Unsubscribe();

			_analytics.LogBuyExtraPick("BombOhNo");

			TryToPurchaseExtraPick()
				.Then(HandlePurchaseExtraPickResult, DisposeToken)
				.Catch(ShowError, DisposeToken);
		}

		private async Task<ElevatorMiniGameActionResult> TryToPurchaseExtraPick()
		{
			// A fresh child context is given to the payments presenter as its IViewContext and
			// disposed in finally on success, failure or cancellation.
			IViewContext childContext = _viewContext.CreateChild();
			try
			{
				ElevatorMiniGameActionResult paymentResult = await AddChild<ElevatorPaymentsPresenter>(
						c => c.RegisterInstance(childContext).As<IViewContext>())
						.ObserveWithResult();
				// If this presenter completed while the payment screen was open, the bomb is not
				// confirmed and Nothing is returned.
				if (Completed)
				{
					return ElevatorMiniGameActionResult.Nothing;
				}

				// Only a completed purchase confirms the bomb on the server; other results are
				// passed back unchanged.
				if (paymentResult == ElevatorMiniGameActionResult.KeepPlaying)
				{
					await ConfirmBomb();
				}
				return paymentResult;
			}
			finally
			{
				childContext?.Dispose();
			}
		}

		private void HandlePurchaseExtraPickResult(ElevatorMiniGameActionResult result)
		{
			// Any result other than KeepPlaying reattaches the handlers, so the player can choose
			// again.
			if (result == ElevatorMiniGameActionResult.KeepPlaying)
			{
					Complete(result);
			}
			else
			{
				Subscribe();
			}
		}

		private void OnGiveUpClicked()
		{
			Unsubscribe();
			// On the last level, giving up confirms the bomb before exiting; on other levels it
			// exits without a server call.
			if (_interactor.IsLastLevel())
			{
				_analytics.LogLeaveSlotoShow("BombGiveUp");
				ConfirmBomb()
					.Then(x => Complete(ElevatorMiniGameActionResult.Exit), DisposeToken)
					.Catch(ShowError, DisposeToken);
			}
			else
			{
				Complete(ElevatorMiniGameActionResult.Exit);
			}
		}

		private async Task<Unit> ShowError(System.Exception exception)
		{
			// Every chain's Catch comes here, so any failure ends the presenter with Nothing once
			// the error presenter closes.
			await AddChild<ErrorPresenter, System.Exception>(exception)
					.Observe()
					.Then(() => Complete(ElevatorMiniGameActionResult.Nothing), DisposeToken); 
			return Unit.Nothing;
		}

		private async Task<Unit> ConfirmBomb()
		{
			// DisposeToken makes the interactor drop the new state if this presenter is disposed
			// during the request.
			await _interactor.BombConfirmation(DisposeToken);
			return Unit.Nothing;
		}

		/// <summary>
		/// Subscribe runs at initialization and, after that, only after a click handler has
		/// unsubscribed, so a handler is not attached twice.
		/// </summary>
		private void Subscribe()
		{
			_popup.GiveUpButton.Clicked += OnGiveUpClicked;
			_popup.KeepPlaying.Clicked += OnKeepPlayingClicked;
			_popup.KeepPlayingFirstTimeButton.Clicked += OnKeepPlayingClicked;
		}

		private void Unsubscribe()
		{
			_popup.GiveUpButton.Clicked -= OnGiveUpClicked;
			_popup.KeepPlaying.Clicked -= OnKeepPlayingClicked;
			_popup.KeepPlayingFirstTimeButton.Clicked -= OnKeepPlayingClicked;
		}
	}
}
