/*
 * Presenter that relays the popup view's displayed, collect and close events to its own events.
 * When the view reports it is displayed, it calls View.Show, lets the customizer chosen by the
 * milestone's reward type fill the view's content, and then raises PopupDisplayed. Its events
 * start with empty handlers, so they can be raised with no subscriber, and the view subscriptions
 * made in the constructor are removed in OnViewDispose before the base cleanup.
 */
using System;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.Customizing;
using BRITEVEX.LevelMap.NewFeature.Contract;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.LevelMap.NewFeature
{
    public class LevelMapNewFeaturePresenter : PresenterBase<ILevelMapNewFeatureView>
    {
        private readonly LevelMapLevelMilestoneWithRewardModel _milestoneModel;
        private readonly ILevelMapMilestoneCustomizerFactory _customizerFactory;

        public event Action PopupDisplayed = () => { };
        public event Action CollectClicked = () => { };
        public event Action CloseClicked = () => { };

        public LevelMapNewFeaturePresenter(PresenterParameters parameters, LevelMapLevelMilestoneWithRewardModel milestoneModel,
            ILevelMapMilestoneCustomizerFactory customizerFactory)
            : base(parameters)
        {
            _milestoneModel = milestoneModel;
            _customizerFactory = customizerFactory;

            View.Displayed += OnPopupDisplayed;
            View.CollectClicked += OnCollectClicked;
            View.CloseClicked += OnCloseClicked;
        }

        private void OnPopupDisplayed()
        {
            View.Show();
            // Content is customized after Show and before PopupDisplayed, so listeners to
            // PopupDisplayed run after the content is filled.
            _customizerFactory.GetMilestoneCustomizer(_milestoneModel.RewardType).CustomizeNewFeatureContent(View, _milestoneModel);
            PopupDisplayed();
        }

        private void OnCollectClicked()
        {
            CollectClicked();
        }

        private void OnCloseClicked()
        {
            CloseClicked();
        }

        protected override void OnViewDispose()
        {
            View.Displayed -= OnPopupDisplayed;
            View.CollectClicked -= OnCollectClicked;
            View.CloseClicked -= OnCloseClicked;
            base.OnViewDispose();
        }
    }
}
