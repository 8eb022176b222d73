/*
 * Runs the expanded panel for a recompletion starter kit. It subscribes to show-less, writes the
 * recompletion reward amount as the prize text with a plus prefix, and expands the recompletion
 * panel. Show-less completes the presenter. Dispose unsubscribes and collapses the panel.
 */
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using BRITEVEX.SlotoCardsV2.StarterKit.Interactor;
using BRITEVEX.SlotoCardsV2.StarterKit.View;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Presenter
{
    internal class StarterKitRecompletionExpandedPanelPresenter : PresenterBase
    {
        private readonly IStarterKitRecompletionExpandedPanelView _panelView;
        private readonly IStarterKitRecompletionInteractor _interactor;

        public StarterKitRecompletionExpandedPanelPresenter(
            IStarterKitRecompletionExpandedPanelView panelView,
            IStarterKitRecompletionInteractor interactor)
        {
            _panelView = panelView;
            _interactor = interactor;
        }

        #region Overrides of PresenterBase

        protected override Task OnInitialize()
        {
            Subscribe();

            // The text is set before the panel expands, so the panel opens with the amount already
            // in place.
            _panelView.SetPrizeText($"+{_interactor.RecompletionRewardAmount.ToCommaSeparatedString()}");
            _panelView.ExpandRecompletionPanel();
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            Unsubscribe();

            // Collapsing on dispose means the panel closes however this presenter ends, not only
            // through show-less.
            _panelView.CollapseRecompletionPanel();
        }

        private void Subscribe()
        {
            _panelView.ShowLessClicked += OnShowLessClicked;
        }

        private void Unsubscribe()
        {
            _panelView.ShowLessClicked -= OnShowLessClicked;
        }

        #endregion

        private void OnShowLessClicked() => Complete();
    }
}
