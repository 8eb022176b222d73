/*
 * Shows the current page's content in the view and redraws it whenever the content interactor
 * signals a page change.
 */
using System.Threading.Tasks;

using BRITEVEX.FeatureInfo.API;
using BRITEVEX.FeatureInfo.FeatureInfoMain.Interactor;
using BRITEVEX.Viper;

using Core.Utils;

namespace BRITEVEX.FeatureInfo.FeatureInfoMain.Presenter
{
    public class FeatureInfoContentPresenter: PresenterBase
    {
        private readonly IFeatureInfoContentInteractor _contentInteractor;
        private readonly IFeatureInfoContentView _featureInfoContentView;

        public FeatureInfoContentPresenter(IFeatureInfoContentInteractor contentInteractor, IFeatureInfoContentView featureInfoContentView)
        {
            _contentInteractor = contentInteractor;
            _featureInfoContentView = featureInfoContentView;
        }

        protected override Task OnInitialize()
        {
            // Draws once before subscribing, so the view shows the starting page even if no change
            // event arrives. The content can be null if the index is past the loaded pages.
            RefreshContent();

            _contentInteractor.OnRefreshNeeded += RefreshContent;

            return TaskUtils.CompletedTask;
        }

        private void RefreshContent()
        {
            var currentContent = _contentInteractor.GetContent();
            _featureInfoContentView.SetContent(currentContent);
        }

        protected override void OnDispose()
        {
        }
    }
}
