/*
 * Runs the expanded panel for a regular starter kit. On start it subscribes to the show-less,
 * milestone box and gold box events, shows a prize preview for the current milestone, and expands
 * the panel with milestone text and boxes visible. Each box or gold-box click looks up a milestone
 * model and may add a new prize preview child. Show-less completes the presenter. Dispose
 * unsubscribes and reverses every visual step of OnInitialize.
 */
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.SlotoCardsV2.StarterKit.Interactor;
using BRITEVEX.SlotoCardsV2.StarterKit.Model.Models;
using BRITEVEX.SlotoCardsV2.StarterKit.View;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Presenter
{
    internal class StarterKitExpandedPanelPresenter : PresenterBase
    {
        private readonly IStarterKitProgressBarView _progressBarView;
        private readonly IStarterKitExpandedPanelView _panelView;
        private readonly IStarterKitExpandedPanelInteractor _starterKitExpandedPanelInteractor;

        public StarterKitExpandedPanelPresenter(
            IStarterKitProgressBarView progressBarView,
            IStarterKitExpandedPanelView panelView,
            IStarterKitExpandedPanelInteractor starterKitExpandedPanelInteractor)
        {
            _panelView = panelView;
            _progressBarView = progressBarView;
            _starterKitExpandedPanelInteractor = starterKitExpandedPanelInteractor;
        }
        #region Overrides of PresenterBase

        protected override Task OnInitialize()
        {
            Subscribe();
            // The preview is added before the panel expands, and it is marked as the initial one
            // so it plays its opening animation.
            InitPreview();
            _panelView.ExpandPanel();
            _progressBarView.SetMilestonesTextVisible(true);
            _progressBarView.SetMilestoneBoxesVisible(true);
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            Unsubscribe();
            
            // Collapses the panel and hides the milestone parts again, so the parent bar returns
            // to the state it had before this panel opened.
            _panelView.CollapsePanel();
            _progressBarView.SetMilestonesTextVisible(false);
            _progressBarView.SetMilestoneBoxesVisible(false);
        }

        #endregion

        private void InitPreview()
        {
            var milestoneModel = _starterKitExpandedPanelInteractor.GetCurrentMilestoneModel();
            UpdatePreviewByModel(milestoneModel, true);
        }

        /// <summary>
        /// A null model is ignored. A preview is added only for a milestone that is not yet
        /// achieved or that is the last achieved one. For example, a model with IsAchieved true and
        /// IsLastAchieved false adds nothing. Every accepted call adds another preview child.
        /// </summary>
        private void UpdatePreviewByModel(StarterKitMilestoneModel model, bool initialUpdate = false)
        {
            if (model == null)
            {
                return;
            }

            if (!model.IsAchieved || model.IsLastAchieved)
            {
                var prizePreviewParams = new StarterKitPrizePreviewPresenter.Params(model, initialUpdate);
                AddChild<StarterKitPrizePreviewPresenter, StarterKitPrizePreviewPresenter.Params>(prizePreviewParams);
            }
        }

        /// <summary>
        /// The gold box button always previews the last milestone, whatever the current progress
        /// is.
        /// </summary>
        private void OnLastMilestoneBoxClicked()
        {
            var lastMilestoneModel = _starterKitExpandedPanelInteractor.GetLastMilestoneModel();
            UpdatePreviewByModel(lastMilestoneModel);
        }
        
        private void OnMilestoneBoxClicked(IStarterKitMilestoneBoxView view)
        {
            // Uses the Id of the box view that raised the event, so a single handler serves every
            // box.
            var milestoneModel = _starterKitExpandedPanelInteractor.GetMilestoneModelById(view.Id);
            UpdatePreviewByModel(milestoneModel);
        }

        private void OnShowLessClicked() => Complete();

        private void Subscribe()
        {
            _panelView.ShowLessClicked += OnShowLessClicked;
            // Handlers are attached to the boxes present at this moment. Unsubscribe walks Boxes
            // again, so only those same boxes are detached.
            foreach (var box in _progressBarView.Boxes)
            {
                box.OnBoxClicked += OnMilestoneBoxClicked;
            }
            
            _panelView.OnGoldBoxBtnClicked += OnLastMilestoneBoxClicked;
        }

        private void Unsubscribe()
        {
            _panelView.ShowLessClicked -= OnShowLessClicked;
            foreach (var box in _progressBarView.Boxes)
            {
                box.OnBoxClicked -= OnMilestoneBoxClicked;
            }
            
            _panelView.OnGoldBoxBtnClicked -= OnLastMilestoneBoxClicked;
        }

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StarterKitExpandedPanelPresenter));
    }
}
