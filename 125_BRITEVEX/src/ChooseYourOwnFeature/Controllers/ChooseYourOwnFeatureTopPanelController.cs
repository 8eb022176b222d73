/*
 * Child controller for the top panel. When started, it creates the top panel presenter from the
 * canvas and passes it the InternalCurrencyBalance value, which must be set beforehand. It accepts
 * mode changes through the shared controller interface but ignores them.
 */
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.ChooseYourOwnFeature.Model;
using BRITEVEX.ChooseYourOwnFeature.Presenter;
using EventBus;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.ChooseYourOwnFeature.Controllers
{
    public class ChooseYourOwnFeatureTopPanelController : ControllerBase, IChooseYourOwnFeatureController
    {
        public double InternalCurrencyBalance { get; set; }

        private IEventBusService _eventBusService;
        private readonly IPresenterFactory _presenterFactory;
        private ChooseYourOwnFeatureTopPanelPresenter _topPanelPresenter;

        public ChooseYourOwnFeatureTopPanelController(IEventBusService eventBusService, IPresenterFactory presenterFactory)
        {
            _eventBusService = eventBusService;
            _presenterFactory = presenterFactory;
        }

        protected override void OnInitialize()
        {

        }

        protected override void OnStart()
        {
            // The presenter is created in OnStart, so every start creates a new one and replaces
            // the field.
            _topPanelPresenter = _presenterFactory.Create<ChooseYourOwnFeatureTopPanelPresenter, IChooseYourOwnFeatureTopPanelView>(Canvas as IChooseYourOwnFeatureTopPanelView);
            // The balance is read once per start, and later assignments are not pushed to the
            // presenter.
            _topPanelPresenter.UpdateInternalCurrencyBalance(InternalCurrencyBalance);
        }

        protected override void OnStop() { }

        protected override void OnDispose() { }

        public void HandleFSModeChanged(ChooseYourOwnFeatureParamsModel currentConfig, ChooseYourOwnFeatureItemModel model) { }
    }
}
