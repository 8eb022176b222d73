/*
 * Drives the show-must-go-on popup. On initialization it wires the two buttons, then in the
 * background loads the payment option, optionally adds a gems balance view, fills in the title and
 * price, and shows the popup modally. Give up confirms the bomb and exits. Keep playing opens the
 * payment flow in a child view context: a KeepPlaying result confirms the bomb and completes with
 * it, and any other result re-arms the buttons. Both handlers unsubscribe first, so repeated
 * clicks cannot start a second flow. Failures show an error presenter and complete with Nothing.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Monosyne;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.Navigation;
using SF.Common.UI;
using BRITEVEX.ElevatorMiniGame.Game.PaymentPage.Presenter;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using SF.Common.View;
using BRITEVEX.ElevatorMiniGame.Game.BombScreen.Common.Presenter;
using BRITEVEX.ElevatorMiniGame.Game.BombScreen.ShowMustGoOnScreen.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.BombScreen.ShowMustGoOnScreen.View;
using BRITEVEX.ElevatorMiniGame.Game.Common.DynamicAssets;
using BRITEVEX.ElevatorMiniGame.Game.Common.Model;
using BRITEVEX.ElevatorMiniGame.Game.Analytics;
using BRITEVEX.ElevatorMiniGame.Game.PaymentPage.Controller;
using BRITEVEX.Viper.Extensions.GemsBalance.Presenter;
using BRITEVEX.Viper.Extensions.GemsBalance.View;


namespace BRITEVEX.ElevatorMiniGame.Game.BombScreen.ShowMustGoOnScreen.Presenter
{
    internal class ElevatorMiniGameShowMustGoOnPresenter : PresenterBase<ElevatorMiniGameActionResult>
    {
        private readonly IElevatorMiniGameShowMustGoOnPopup _popup;

        private readonly IElevatorMiniGameShowMustGoOnInteractor _interactor;
        private readonly IViewContext _viewContext;
        private readonly IElevatorMiniGameDynamicAssetsManager _assetsManager;
        private readonly IUIFactory _uiFactory;
        private readonly IElevatorMiniGameAnalytics _analytics;
        /// <summary>
        /// Passed as the argument to the gems balance child presenter.
        /// </summary>
        private readonly ElevatorPaymentPageController _controller;

        public ElevatorMiniGameShowMustGoOnPresenter(
            IElevatorMiniGameShowMustGoOnPopup popup,
            IElevatorMiniGameShowMustGoOnInteractor interactor,
            IViewContext viewContext,
            IElevatorMiniGameDynamicAssetsManager assetsManager,
            IUIFactory uiFactory,
            IElevatorMiniGameAnalytics analytics,
            ElevatorPaymentPageController controller)

        {
            _popup = popup;
            _interactor = interactor;
            _viewContext = viewContext;
            _controller = controller;
            _assetsManager = assetsManager;
            _uiFactory = uiFactory;
            _analytics = analytics;
        }

        protected override Task OnInitialize()
        {
            // Handlers are attached before the popup is shown, so a click while the modal is up is
            // handled.
            Subscribe();

            // The chain runs in the background and OnInitialize returns at once. When the modal's
            // wait returns, the screen completes with Exit, and a failure at any step goes to
            // ShowError.
            Observable.FromAsync(()=>_interactor.LoadExtraPickPaymentOption(DisposeToken))
                .Then(AddGemsView, DisposeToken)
                .Then(InitPopup, DisposeToken)
                .Then(ShowPopup, DisposeToken)
                .Then(() =>
                    {
                        Complete(ElevatorMiniGameActionResult.Exit);
                        return;
                    })
                .Catch(ShowError, DisposeToken);

            return Task.FromResult(Unit.Nothing);
        }

       
        protected override void OnDispose()
        {
            Unsubscribe();
        }
        
        private Task<Unit> InitPopup()
        {
            // The null check covers only this step; Subscribe and AddGemsView use the popup
            // without checking.
            if(_popup != null)
            {
                // The asset is upper-cased before formatting, so only the literal text changes
                // case. For example, "{0} levels to go" with a count of 3 becomes "3 LEVELS TO
                // GO".
                var title = string.Format(_assetsManager.GetPopupAsset("show_must_go_on_text").ToUpper(),
                    _interactor.GetLevelsCountTillLevelWithoutBombs());
                _popup.SetDynamicText(title);
                _popup.SetKeepPlayingButtonPrice(_interactor.GetGemsAmount().ToString());
            }

            return Task.FromResult(Unit.Nothing);
        }

        private async Task<Unit> ShowPopup()
        {
            // The child context lives only for the modal's lifetime and is disposed when ShowModal
            // returns.
            using (IViewContext childViewContext = _viewContext.CreateChild())
            {
                await childViewContext.ShowModal<Unit, Monosyne.Scene.V3.AbstractNode>(_popup, DisposeToken);
            }
            return Unit.Nothing;
        }

        private Task<Unit> AddGemsView()
        {
            // The balance view is added to the popup's placeholder before the popup is shown.
            if (_interactor.IsGemsAvailable())
            {
                var gemsBalanceView = _uiFactory.CreateAndInitialize<GemsBalanceView>();
                _popup.GemsPlaceholder.AddChild(gemsBalanceView);

                // ExternallyOwned stops the child Autofac container from disposing the view, which
                // lives in the popup's node tree.
                AddChild<GemsBalancePresenter, ControllerBase>(_controller,
                     c => c.RegisterInstance(gemsBalanceView).As<IGemsBalanceView>().ExternallyOwned());
            }

            return Task.FromResult(Unit.Nothing);
        }

        private async Task<Unit> ShowError(Exception exception)
        {
            // The error presenter is awaited, and the screen then completes with Nothing.
            await AddChild<ErrorPresenter, Exception>(exception).Observe()
               .Then(() =>
               {
                   Complete(ElevatorMiniGameActionResult.Nothing);
                   return;
               }, DisposeToken);
            return Unit.Nothing;
        }


        private void Subscribe()
        {
            _popup.GiveUpButton.Clicked += OnGiveUpClicked;
            _popup.KeepPlaying.Clicked += OnKeepPlayingClicked;
        }

        private void OnKeepPlayingClicked()
        {
            // Detaching first means a second click on either button does nothing while the
            // purchase is in progress.
            Unsubscribe();
            _analytics.LogBuyExtraPick("BombShowMustGoOn");
            TryToPurchaseExtraPick()
                .Then(HandlePurchaseExtraPickResult, DisposeToken)
                .Catch(ShowError, DisposeToken);
        }
    

        private void OnGiveUpClicked()
        {
            Unsubscribe();
            _analytics.LogLeaveSlotoShow("BombGiveUp");
            ConfirmBomb()
                .Then((x) =>
                {
                    Complete(ElevatorMiniGameActionResult.Exit);
                    return;
                }, DisposeToken);
        }

        private async Task<ElevatorMiniGameActionResult> TryToPurchaseExtraPick()
        {
           
            using (IViewContext childContext = _viewContext.CreateChild())
            {
                // The payment presenter gets its own view context, registered in its container,
                // and its result is awaited.
                ElevatorMiniGameActionResult paymentResult = await AddChild<ElevatorPaymentsPresenter>(
                    c => c.RegisterInstance(childContext).As<IViewContext>()
                ).ObserveWithResult();
        
                // The screen may have completed during payment, for example through ShowError, so
                // the payment result is ignored.
                if (Completed)
                {
                    return ElevatorMiniGameActionResult.Nothing;
                }

                if (paymentResult == ElevatorMiniGameActionResult.KeepPlaying)
                {
                    // The bomb is confirmed only after a successful purchase. Afterwards the
                    // result goes back unchanged, so the caller completes with KeepPlaying.
                    await ConfirmBomb();
                }
                
                return paymentResult;
            }
        }

        private void HandlePurchaseExtraPickResult(ElevatorMiniGameActionResult result)
        {
            if (result == ElevatorMiniGameActionResult.KeepPlaying)
            {
                Complete(result);
                return;
            }

            // A cancelled or failed purchase re-attaches the handlers, so the player can choose
            // again.
            Subscribe();
        }

        private async Task<Unit> ConfirmBomb()
        {
            // Errors are handled here through ShowError instead of being thrown, so callers
            // continue after the await either way.
            await _interactor
                .BombConfirmation(DisposeToken)
                .Catch(ShowError, DisposeToken);
            
            return Unit.Nothing;
        }
        private void Unsubscribe()
        {
            _popup.GiveUpButton.Clicked -= OnGiveUpClicked;
            _popup.KeepPlaying.Clicked -= OnKeepPlayingClicked;
        }
    }
}
