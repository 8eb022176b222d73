/*
 * Error popup controller that only supplies a named logger and the asset tag
 * "saga_jackpot_error_popup". The generic popup base is parameterised with the error popup
 * presenter, view and view interface. The presenter factory and remote assets handler go straight
 * to the base constructor.
 */
using XLog;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SagaJackpot.View.Interface;
using BRITEVEX.SagaJackpot.View.Popup;
using BRITEVEX.SagaJackpot.View.Presenter;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.SagaJackpot.Controller
{
    public class SagaJackpotErrorPopupController : SagaJackpotPopupControllerBase<SagaJackpotErrorPopupPresenter, SagaJackpotErrorPopup, ISagaJackpotErrorPopup>
    {
        /// <summary>
        /// Each instance gets its own logger, exposed through the overridden Log property.
        /// </summary>
        private readonly Logger _log = LogManager.Default.GetLogger(nameof(SagaJackpotErrorPopupController));
        protected override Logger Log => _log;
        protected override string AssetsTag => "saga_jackpot_error_popup";

        public SagaJackpotErrorPopupController(IPresenterFactory presenterFactory, IRemoteAssetsHandler assetsHandler) : base(presenterFactory, assetsHandler)
        {
        }
    }
}
