/*
 * Sloto-story variant of the scene provider: it loads a StoryCutScenePopup through the UI factory
 * by ResourceIndex and builds a StoriesCutScenePresenter bound to that popup and a cut-scene
 * model. It offers no coins-reward popup, because CreateCoinsRewardPopup completes at once with
 * null, so code using IStoriesSceneProvider has to cope with a null reward popup. The tags and
 * resource index are set once in the constructor and only exposed.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Stories.Model.CutScene;
using BRITEVEX.Stories.Presenters.Common;
using BRITEVEX.Stories.Presenters.SlotoStories;
using BRITEVEX.Stories.Presenters.SlotoStories.View;
using BRITEVEX.Stories.Views.Common;
using BRITEVEX.Stories.Views.SlotoStories;

namespace BRITEVEX.Stories.SceneProvider
{
    public class SlotoStoriesSceneProvider : IStoriesSceneProvider
    {
        private readonly IPresenterFactory _presenterFactory;
        private readonly IUIFactory _uiFactory;

        public string Tag { get; }
        public string ToBeContinuedTag { get; }
        public string NewContentTag { get; }
        public int ResourceIndex { get; }

        public SlotoStoriesSceneProvider(
            IUIFactory uiFactory,
            IPresenterFactory presenterFactory,
            string tag,
            string toBeContinuedTag,
            string newContentTag,
            int resourceIndex)
        {
            Tag = tag;
            ToBeContinuedTag = toBeContinuedTag;
            NewContentTag = newContentTag;
            ResourceIndex = resourceIndex;

            _presenterFactory = presenterFactory;
            _uiFactory = uiFactory;
        }

        public async Task<UIControlV3> CreatePopup(CancellationToken token)
        {
            return await _uiFactory.CreateAsync<StoryCutScenePopup, SceneResourcePathPatternAttribute>
                (true, ResourceIndex, token);
        }

        public Task<IStoriesCoinsRewardPopup> CreateCoinsRewardPopup(CancellationToken token)
        {
            // Completes synchronously with null; no factory call or loading happens.
            return Task.FromResult<IStoriesCoinsRewardPopup>(null);
        }

        public IStoriesCutScenePresenter GetPresenter(UIControlV3 popup, StoryCutSceneModel model)
        {
            // The as cast yields null for a popup that does not implement IStoriesCutSceneView,
            // and the presenter factory then gets that null.
            return _presenterFactory.CreateWithParam<StoriesCutScenePresenter, IStoriesCutSceneView, StoryCutSceneModel>
                (popup as IStoriesCutSceneView, model);
        }
    }
}
