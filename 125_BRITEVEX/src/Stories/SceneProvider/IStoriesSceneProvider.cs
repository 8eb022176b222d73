/*
 * Supplies the stories scene. It creates the main popup and the coins reward popup asynchronously,
 * builds a cut-scene presenter for a popup and model, and exposes the asset tags and a resource
 * index.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;
using BRITEVEX.Stories.Model.CutScene;
using BRITEVEX.Stories.Presenters.Common;
using BRITEVEX.Stories.Views.Common;

namespace BRITEVEX.Stories.SceneProvider
{
    public interface IStoriesSceneProvider
    {
        Task<UIControlV3> CreatePopup(CancellationToken token);
        Task<IStoriesCoinsRewardPopup> CreateCoinsRewardPopup(CancellationToken token);
        IStoriesCutScenePresenter GetPresenter(UIControlV3 popup, StoryCutSceneModel model);
        string Tag { get; }
        string ToBeContinuedTag { get; }
        string NewContentTag { get; }
        int ResourceIndex { get; }
    }
}
