/*
 * Registers the Stories feature with Autofac: the module starter, controllers, commands,
 * presenters, question creators, services and views. It also registers two keyed families, scene
 * providers and event-stream loggers, that are selected by an integer key. StoriesSceneActivator
 * and EventStreamLoggerActivator each wrap a resolver closure, so callers can turn a key into the
 * matching provider or logger at run time.
 */
using Autofac;
using SF.Common.Controllers.Commands;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.Windows;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Stories.Analytics;
using BRITEVEX.Stories.AssetsProvider;
using BRITEVEX.Stories.Command;
using BRITEVEX.Stories.Controller;
using BRITEVEX.Stories.Factory.Question;
using BRITEVEX.Stories.Presenters.Common;
using BRITEVEX.Stories.Presenters.MysteryStories;
using BRITEVEX.Stories.Presenters.SlotoStories;
using BRITEVEX.Stories.SceneProvider;
using BRITEVEX.Stories.Service;
using BRITEVEX.Stories.Utils;
using BRITEVEX.Stories.Views.Common;
using BRITEVEX.Stories.Views.MysteryStory;
using BRITEVEX.Stories.Views.SlotoStories;

namespace BRITEVEX.Stories.Registration
{
    public class StoriesModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // One shared starter, exposed only as IFeatureModuleStartable. ExternallyOwned keeps
            // Autofac from disposing it, so its disposal is left to its owner.
            builder.RegisterType<StoriesModuleStarter>()
                .As<IFeatureModuleStartable>()
                .ExternallyOwned()
                .SingleInstance();

            // Controllers get a new instance per resolve and are externally owned, so the
            // container never disposes them.
            builder.RegisterType<StoriesRootController>().ExternallyOwned();
            builder.RegisterType<StoriesFlowController>().ExternallyOwned();
            builder.RegisterType<StoriesCutSceneController>().ExternallyOwned();
            builder.RegisterType<StoriesSpinLockerController>().ExternallyOwned();
            // Commands use the default per-resolve lifetime and stay container-owned, so the
            // enclosing lifetime scope disposes any that are disposable.
            builder.RegisterType<StoriesHandleCoinsRewardCommand>();
            builder.RegisterType<StoriesHandleMfeRewardsCommand>();
            builder.RegisterType<StoriesPurchaseChoiceCommand>();
            builder.RegisterType<StoriesUpdatePanelAssetDataCommand>();
            builder.RegisterType<StoriesPreloaderCommand>();
            builder.RegisterType<StoriesUpdatePurchasableChoiceCommand>();
            builder.RegisterType<StoriesGetCutSceneModelCommand>();
            builder.RegisterType<StoriesUnlockChoiceForFlamesCommand>();
            builder.RegisterType<StoriesCutScenePresenter>();
            builder.RegisterType<StoriesQuestionPresenter>();
            builder.RegisterType<StoriesUpgradeBonusPresenter>();
            builder.RegisterType<StoryStyleQuestionPresenter>();
            builder.RegisterType<StoriesChapterTitlePresenter>();
            builder.RegisterType<StoriesNewContentAvailablePresenter>();
            // Registered only as the interface, so resolving the concrete
            // StoriesCutSceneAssetsProvider type itself is not supported.
            builder.RegisterType<StoriesCutSceneAssetsProvider>()
                .As<IStoriesCutSceneAssetsProvider>();
            builder.RegisterType<StoryQuestionCreatorFactory>();
            builder.RegisterType<StorySlotActivityService>().ExternallyOwned();
            builder.RegisterType<StoryRegularQuestionCreator>().ExternallyOwned();
            builder.RegisterType<StoryToBeContinuedCreator>().ExternallyOwned();
            builder.RegisterType<StoryUpgradeBonusQuestionCreator>().ExternallyOwned();
            builder.RegisterType<StoryStyleQuestionCreator>().ExternallyOwned();
            builder.RegisterType<StoryNewContentAvailableQuestionCreator>().ExternallyOwned();
            builder.RegisterType<StoryChapterTitleCreator>().ExternallyOwned();
            builder.RegisterType<StoryNoQuestionCreator>().ExternallyOwned();
            // One instance per lifetime scope tagged "Authenticated". Resolving these outside such
            // a scope, or any scope nested in it, fails.
            builder.RegisterType<StoriesService>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<StoriesMessagingService>().InstancePerMatchingLifetimeScope("Authenticated");
            // A single event aggregator shared by everything resolved from this container.
            builder.RegisterType<StoriesEventAggregator>().SingleInstance();
            builder.RegisterType<StoriesCutScenePresenter>();
            builder.RegisterType<MysteryStoriesCutScenePresenter>();

#region SceneActivator
            // The registration delegate's context must not be used after the delegate returns, so
            // a resolved IComponentContext is captured in the closure for later keyed lookups.
            builder.Register(c =>
            {
                var componentContext = c.Resolve<IComponentContext>();
                return new StoriesSceneActivator(provider =>
                    componentContext.ResolveKeyed<IStoriesSceneProvider>(provider));
            });

            builder.Register(c =>
            {
                var componentContext = c.Resolve<IComponentContext>();
                return new EventStreamLoggerActivator(provider =>
                    componentContext.ResolveKeyed<ISlotoStoriesEventStreamLogger>(provider));
            });
#endregion SceneActivator

#region StoryKeyedRegisters
            // WithParameter supplies constructor arguments matched by both type and name, giving
            // this provider its three scene tags and resource index 0.
            builder.RegisterType<SlotoStoriesSceneProvider>()
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(string) && pi.Name == "tag",
                    (pi, ctx) => "story_cut_scene")
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(string) && pi.Name == "toBeContinuedTag",
                    (pi, ctx) => "story_to_be_continued")
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(string) && pi.Name == "newContentTag",
                    (pi, ctx) => "story_new_content_available")
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(int) && pi.Name == "resourceIndex",
                    (pi, ctx) => 0)
                .Keyed<IStoriesSceneProvider>(503);
            // Same parameters as the provider above, but with the mystery tags and resource index
            // 1, keyed under 516.
            builder.RegisterType<MysteryStoriesSceneProvider>()
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(string) && pi.Name == "tag",
                    (pi, ctx) => "mystery_story_cut_scene")
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(string) && pi.Name == "toBeContinuedTag",
                    (pi, ctx) => "mystery_story_continued")
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(string) && pi.Name == "newContentTag",
                    (pi, ctx) => "mystery_story_new_content_available")
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(int) && pi.Name == "resourceIndex",
                    (pi, ctx) => 1)
                .Keyed<IStoriesSceneProvider>(516);
            // The logger keys match the provider keys, so one key selects both a scene provider
            // and its logger.
            builder.RegisterType<SlotoStoriesEventStreamLogger>().Keyed<ISlotoStoriesEventStreamLogger>(503);
            builder.RegisterType<SlotoMysteryEventStreamLogger>().Keyed<ISlotoStoriesEventStreamLogger>(516);
#endregion StoryKeyedRegisters
            
            RegisterViews(builder);
        }

        private void RegisterViews(ContainerBuilder builder)
        {
            // Views are externally owned, so the container never disposes them and the code that
            // shows them must release them.
            builder.RegisterType<StoryCutScenePopup>().ExternallyOwned();
            builder.RegisterType<StoryQuestionPopup>().ExternallyOwned();
            builder.RegisterType<StoryAnswerButton>().ExternallyOwned();
            builder.RegisterType<StoryCharacterAnimation>().ExternallyOwned();
            builder.RegisterType<StoryToBeContinued>().ExternallyOwned();
            builder.RegisterType<StoryStyleChoiceButton>().ExternallyOwned();
            builder.RegisterType<StoryStyleChoicePopup>().ExternallyOwned();
            builder.RegisterType<StoryChapterTitle>().ExternallyOwned();
            builder.RegisterType<StoryNewContentAvailable>().ExternallyOwned();
            builder.RegisterType<MysteryStoryCutScenePopup>().ExternallyOwned();
            builder.RegisterType<StoryCoinsRewardPopup>().ExternallyOwned();
            builder.RegisterType<StoryUpgradeBonusPopup>().ExternallyOwned();
        }
    }
}
