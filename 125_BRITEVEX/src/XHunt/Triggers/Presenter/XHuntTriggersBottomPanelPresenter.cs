/*
 * Sets up the triggers bottom panel. On initialization it adds the buy and arena child presenters,
 * which share this presenter's panel view, shows the interactor's hunt icon and chooses which
 * buttons are visible. It completes at once and keeps no state beyond the injected view and
 * interactor.
 */
using System.Threading.Tasks;
using SF.XHunt.Resources.GameAssets;
using BRITEVEX.XHunt.BottomPanel.Presenter;
using BRITEVEX.XHunt.BottomPanel.View;
using BRITEVEX.XHunt.Triggers.View;
using BRITEVEX.Viper;
using Core.Utils;
using BRITEVEX.XHunt.Triggers.Interactor;

namespace BRITEVEX.XHunt.Triggers.Presenter
{
    internal class XHuntTriggersBottomPanelPresenter : PresenterBase
    {
        private readonly IXHuntTriggersBottomPanelView _view;
        private readonly IXHuntTriggersBottomInteractor _interactor;

        public XHuntTriggersBottomPanelPresenter(IXHuntTriggersBottomPanelView view,
            IXHuntTriggersBottomInteractor interactor)
        {
            _view = view;
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            AddChild<XHuntBottomPanelBuyPresenter, IXHuntBottomPanelBuyView>(_view);
            AddChild<XHuntBottomPanelArenaPresenter, IXHuntBottomPanelArenaView>(_view);

            _view.SetHuntIndication(_interactor.HuntIcon);
            
            // The pass-increment button appears only when the player has no pass and the payment
            // screen is enabled. For example, HasPass false with ShowPaymentScreen true gives
            // true, while any owned pass hides the button.
            var showPassIncrementButton = !_interactor.HasPass && _interactor.ShowPaymentScreen;
            _view.SetButtonsState(showPassIncrementButton, _interactor.ShowTriggerScreen);

            return TaskUtils.CompletedTask;
        }
        
        protected override void OnDispose() {}
    }
}
