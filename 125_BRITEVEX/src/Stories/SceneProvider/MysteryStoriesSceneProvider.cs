/*
 * Supplies what a mystery-story cut scene needs: it loads the cut-scene popup and a coins-reward
 * popup through the UI factory, both located by ResourceIndex through
 * SceneResourcePathPatternAttribute, and builds the presenter that binds a loaded popup to a
 * cut-scene model. The three tags and the resource index are fixed at construction and only
 * exposed, never used by the methods here. GetPresenter expects a popup such as the one
 * CreatePopup returns, so the popup is created first.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Stories.Model.CutScene;
using BRITEVEX.Stories.Presenters.Common;
using BRITEVEX.Stories.Presenters.MysteryStories;
using BRITEVEX.Stories.Presenters.MysteryStories.Views;
using BRITEVEX.Stories.Views.Common;
using BRITEVEX.Stories.Views.MysteryStory;

namespace BRITEVEX.Stories.SceneProvider
{
    public class MysteryStoriesSceneProvider : IStoriesSceneProvider
    {
        private readonly IPresenterFactory _presenterFactory;
        private readonly IUIFactory _uiFactory;

        public string Tag { get; }
        public string ToBeContinuedTag { get; }
        public string NewContentTag { get; }
        public int ResourceIndex { get; }

        public MysteryStoriesSceneProvider(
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

        /// <summary>
        /// The true flag and ResourceIndex are forwarded unchanged; the generic popup type picks
        /// which view is loaded.
        /// </summary>
        public async Task<UIControlV3> CreatePopup(CancellationToken token)
        {
            return await _uiFactory.CreateAsync<MysteryStoryCutScenePopup, SceneResourcePathPatternAttribute>
                (true, ResourceIndex, token);
        }

        /// <summary>
        /// Loads a StoryCoinsRewardPopup from the same resource index as the cut-scene popup.
        /// </summary>
        public async Task<IStoriesCoinsRewardPopup> CreateCoinsRewardPopup(CancellationToken token)
        {
            return await _uiFactory.CreateAsync<StoryCoinsRewardPopup, SceneResourcePathPatternAttribute>(true,
                ResourceIndex, token);
        }

        public IStoriesCutScenePresenter GetPresenter(UIControlV3 popup, StoryCutSceneModel model)
        {
            // The as cast gives null when the popup does not implement
            // IMysteryStoriesCutSceneView, and that null is what the presenter factory receives
            // instead of an exception here.
            return _presenterFactory.CreateWithParam<MysteryStoriesCutScenePresenter, IMysteryStoriesCutSceneView,
                StoryCutSceneModel>(popup as IMysteryStoriesCutSceneView, model);
        }
    }
}
