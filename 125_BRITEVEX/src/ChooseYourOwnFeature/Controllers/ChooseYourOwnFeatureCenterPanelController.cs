/*
 * Builds the center panel presenter over the controller's canvas at initialization and, on each
 * selection change, refreshes that presenter's background image and description from the selected
 * item; the start, stop and dispose hooks do nothing.
 */
using SF.Common.Controllers.Infra;
using BRITEVEX.ChooseYourOwnFeature.Model;
using BRITEVEX.ChooseYourOwnFeature.Presenter;
using BRITEVEX.ChooseYourOwnFeature.View;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.ChooseYourOwnFeature.Controllers
{
    public class ChooseYourOwnFeatureCenterPanelController : ControllerBase, IChooseYourOwnFeatureController
    {
        private IPresenterFactory _presenterFactory;
        private ChooseYourOwnFeatureCenterPanelPresenter _centerPanelPresenter;
        
        public ChooseYourOwnFeatureCenterPanelController ( IPresenterFactory presenterFactory)
        {
            _presenterFactory = presenterFactory;
        }

        protected override void OnInitialize()
        {
            // The canvas is cast with as, so a canvas that does not implement the center panel
            // view interface reaches the presenter factory as null.
            _centerPanelPresenter = _presenterFactory.CreateWithParameters<ChooseYourOwnFeatureCenterPanelPresenter, IChooseYourOwnFeatureCenterPanelView>(Canvas as IChooseYourOwnFeatureCenterPanelView);
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }

        /// <summary>
        /// The configuration argument is not read here, so the null configuration sent for the
        /// coming-soon tile still updates the panel from the item model alone.
        /// </summary>
        public void HandleFSModeChanged(ChooseYourOwnFeatureParamsModel currentConfig, ChooseYourOwnFeatureItemModel model)
        {
            _centerPanelPresenter.UpdateBackgroundImage(model);
            _centerPanelPresenter.UpdateDescription(model);
        }
    }
}
