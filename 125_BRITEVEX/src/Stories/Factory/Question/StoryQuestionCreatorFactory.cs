/*
 * Chooses the question creator for a cut-scene question type by resolving the matching creator
 * class from the Autofac component context. Each supported type maps to exactly one creator. Auto
 * maps to StoryNoQuestionCreator, which yields no question, and any other value throws. The caller
 * then drives the returned creator through PreloadAssets, GetQuestion and Dispose.
 */
using System;
using Autofac;
using Monosyne.Ext;
using BRITEVEX.Collections.Client.Album.Common.Presenter;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Stories.Factory.Question;
using BRITEVEX.Stories.Presenters.Common;
using BRITEVEX.Stories.View.Player;

namespace BRITEVEX.Stories.Factory.Question
{

    public class StoryQuestionCreatorFactory
    {
        private readonly IComponentContext _componentContext;

        public StoryQuestionCreatorFactory(IComponentContext componentContext)
        {
            _componentContext = componentContext;
        }

        /// <summary>
        /// Each case resolves from the container, so the creator's dependencies and lifetime follow
        /// its registration. The caller should dispose the creator it receives.
        /// </summary>
        public IStoryQuestionCreator GetQuestionCreator(Model.CutScene.StoryCutSceneQuestionType type)
        {
            switch (type)
            {
                case Model.CutScene.StoryCutSceneQuestionType.Regular:
                    return _componentContext.Resolve<StoryRegularQuestionCreator>();
                case Model.CutScene.StoryCutSceneQuestionType.UpgradeBonus:
                    return _componentContext.Resolve<StoryUpgradeBonusQuestionCreator>();
                case Model.CutScene.StoryCutSceneQuestionType.ToBeContinued:
                    return _componentContext.Resolve<StoryToBeContinuedCreator>();
                case Model.CutScene.StoryCutSceneQuestionType.StyleSelection:
                    return _componentContext.Resolve<StoryStyleQuestionCreator>();
                case Model.CutScene.StoryCutSceneQuestionType.Title:
                    return _componentContext.Resolve<StoryChapterTitleCreator>();
                case Model.CutScene.StoryCutSceneQuestionType.NewContentAvailable:
                    return _componentContext.Resolve<StoryNewContentAvailableQuestionCreator>();
                // Auto cut scenes have no question, so they get the creator whose GetQuestion
                // returns null.
                case Model.CutScene.StoryCutSceneQuestionType.Auto:
                    return _componentContext.Resolve<StoryNoQuestionCreator>();
                default:
                    // Reached by enum values that have no mapped creator; the type is included in
                    // the message.
                    throw new Exception($"No question creator for type {type}");
            }
        }
    }
}
