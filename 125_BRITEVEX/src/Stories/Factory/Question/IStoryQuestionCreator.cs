/*
 * Preloads question assets by tag, resource id and cut-scene model, then builds the question
 * asynchronously. Being IDisposable, it must be disposed by its owner.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Stories.Views.Common;
using BRITEVEX.Stories.Model.CutScene;

namespace BRITEVEX.Stories.Factory.Question
{
    public interface IStoryQuestionCreator : IDisposable
    {
        void PreloadAssets(string tag, int resourceId, StoryCutSceneModel cutSceneModel);
        Task<IStoriesQuestion> GetQuestion();
    }
}
