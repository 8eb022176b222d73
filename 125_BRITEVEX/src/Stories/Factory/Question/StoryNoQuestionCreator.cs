/*
 * Null-object creator: it loads nothing, owns nothing to dispose, and GetQuestion completes at
 * once with null.
 */
using System.Threading.Tasks;
using BRITEVEX.Stories.Model.CutScene;
using BRITEVEX.Stories.Views.Common;

namespace BRITEVEX.Stories.Factory.Question
{
    public class StoryNoQuestionCreator : IStoryQuestionCreator
    {
        public void Dispose() { }

        public void PreloadAssets(string tag, int resourceId, StoryCutSceneModel cutSceneModel) { }

        public Task<IStoriesQuestion> GetQuestion()
        {
            return Task.FromResult<IStoriesQuestion>(null);
        }
    }
}
