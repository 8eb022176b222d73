/*
 * Child controller for the selector part of the feature. On initialize it builds a selector
 * presenter and a bottom panel presenter from the canvas, cast to the view interface each one
 * needs. It then forwards scroll enabling and mode changes to them. DataItems and
 * InternalCurrencyBalance must be set before OnInitialize, because they are passed to the
 * presenters there.
 */
using System.Collections.Generic;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.ChooseYourOwnFeature.Model;
using BRITEVEX.ChooseYourOwnFeature.Presenter;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.ChooseYourOwnFeature.Controllers
{
    public class ChooseYourOwnFeatureSelectorController : ControllerBase, IChooseYourOwnFeatureController
    {
        public double InternalCurrencyBalance { get; set; }
        public List<ChooseYourOwnFeatureItemModel> DataItems { get; set; }

        private readonly IPresenterFactory _presenterFactory;
        private ChooseYourOwnFeatureSelectorPresenter _selectorPresenter;
        private ChooseYourOwnFeatureBottomPanelPresenter _bottomPanelPresenter;

        public ChooseYourOwnFeatureSelectorController(IPresenterFactory presenterFactory)
        {
            _presenterFactory = presenterFactory;
        }

        protected override void OnInitialize()
        {
            // The as cast yields null if the canvas does not implement the interface, and the
            // presenter then receives a null view.
            _selectorPresenter = _presenterFactory.CreateWithParameters<ChooseYourOwnFeatureSelectorPresenter, IChooseYourOwnFeatureSelectorView>(Canvas as IChooseYourOwnFeatureSelectorView, DataItems);
            // The balance is a double passed by value, so later assignments to
            // InternalCurrencyBalance do not reach this presenter; the presenter also receives
            // this controller.
            _bottomPanelPresenter = _presenterFactory.CreateWithParameters<ChooseYourOwnFeatureBottomPanelPresenter, IChooseYourOwnFeatureBottomPanelView>(Canvas as IChooseYourOwnFeatureBottomPanelView, InternalCurrencyBalance, this);
        }

        public void EnableScrollControls()
        {
            _selectorPresenter.EnableScrollControls();
        }

        protected override void OnStart() { }

        protected override void OnStop() { }

        protected override void OnDispose() { }

        /// <summary>
        /// Only the bottom panel presenter is told about a mode change; the selector presenter is
        /// not.
        /// </summary>
        public void HandleFSModeChanged(ChooseYourOwnFeatureParamsModel currentConfig, ChooseYourOwnFeatureItemModel model)
        {
            _bottomPanelPresenter.OnSelectionUpdated(currentConfig, model);
        }
    }
}
