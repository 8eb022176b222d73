/*
 * Registers the news feed feature with Autofac: its starter, controllers, caches, item builders,
 * presenters, commands, analytics logger and view types. Registrations marked ExternallyOwned are
 * not disposed by Autofac, so whoever resolves them must release them. Those marked SingleInstance
 * share one instance per container. The starter can be resolved only through
 * IFeatureModuleStartable.
 */
using Autofac;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.NewsFeed.Cache;
using BRITEVEX.NewsFeed.Command;
using BRITEVEX.NewsFeed.Controller;
using BRITEVEX.NewsFeed.Model.Builder;
using BRITEVEX.NewsFeed.Model.Builder.ItemBuilder;
using BRITEVEX.NewsFeed.Presenter;
using BRITEVEX.NewsFeed.Presenter.Item;
using BRITEVEX.NewsFeed.API.Contracts;
using BRITEVEX.NewsFeed.View;
using BRITEVEX.NewsFeed.Analytics;

namespace BRITEVEX.NewsFeed.Registration
{
    public class NewsFeedModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<NewsFeedModuleStarter>().As <BRITEVEX.Orchestrator.Registration.IFeatureModuleStartable>().ExternallyOwned().SingleInstance();

            //Root controller
            builder.RegisterType<NewsFeedRootController>().ExternallyOwned();
            builder.RegisterType<NewsFeedPopupController>().ExternallyOwned();

            //Cache
            builder.RegisterType<NewsFeedCoinsContainersRepository>().ExternallyOwned().SingleInstance();
            // The three cache types are singletons, so every consumer in the container shares one
            // repository state.
            builder.RegisterType<NewsFeedImageCacheRepositoryProxy>().ExternallyOwned().SingleInstance();
            builder.RegisterType<NewsFeedSpriteSheetsProvider>().ExternallyOwned().SingleInstance();

            //Builders
            builder.RegisterType<NewsFeedItemsBuilder>();
            // With As, each of these builders resolves only by its interface, while
            // NewsFeedItemsBuilder above resolves by its own type.
            builder.RegisterType<NewsFeedImageInAppItemBuilder>().As<INewsFeedImageInAppItemBuilder>();
            builder.RegisterType<NewsFeedVideoInAppItemBuilder>().As<INewsFeedVideoInAppItemBuilder>();
            builder.RegisterType<NewsFeedBundleInAppItemBuilder>().As<INewsFeedBundleInAppItemBuilder>();
            builder.RegisterType<NewsFeedRegularBonusItemBuilder>().As<INewsFeedRegularBonusItemBuilder>();

            //Presenters
            builder.RegisterType<NewsFeedWelcomeBackPresenter>().ExternallyOwned();
            builder.RegisterType<NewsFeedContentScrollPresenter>().ExternallyOwned();
            builder.RegisterType<NewsFeedTitleScrollPresenter>().ExternallyOwned();
            builder.RegisterType<NewsFeedTouchPauseHandler>().ExternallyOwned();

            //Item
            builder.RegisterType<NewsFeedReadMorePresenter>().ExternallyOwned();
            builder.RegisterType<NewsFeedTimerPresenter>().ExternallyOwned();
            builder.RegisterType<NewsFeedItemTitlePresenter>().ExternallyOwned();
            builder.RegisterType<NewsFeedScrollableItemTitlePresenter>().ExternallyOwned();
            // Its constructor also takes an items array, scroll handlers and a cancellation token,
            // none of which this module registers.
            builder.RegisterType<NewsFeedBackgroundPresenter>().ExternallyOwned();
            builder.RegisterType<NewsFeedVideoContentPresenter>().ExternallyOwned();
            builder.RegisterType<NewsFeedImageContentPresenter>().ExternallyOwned();
            builder.RegisterType<NewsFeedTermsPresenter>().ExternallyOwned();

            //Commands
            builder.RegisterType<GetNewsFeedBonusAvailableCommand>();
            builder.RegisterType<NewsFeedBonusCollectCommand>();
            builder.RegisterType<NewsFeedCollectInAppsCommand>();
            // This is the only command exposed through an interface; the others resolve by
            // concrete type.
            builder.RegisterType<NewsFeedEnsureFirstInAppCommand>().As<INewsFeedEnsureFirstInAppCommand>();
            builder.RegisterType<NewsFeedGetInnerCircleIdsCommand>();

            //Analytics
            builder.RegisterType<NewsFeedEventStreamLogger>();

            //Misc
            builder.RegisterType<NewsFeedBundlesProvider>();

            //Views
            RegisterViews(builder);
        }

        /// <summary>
        /// Views are ExternallyOwned and created per resolution, so each request yields a new view
        /// that the caller must dispose.
        /// </summary>
        private static void RegisterViews(ContainerBuilder builder)
        {
            //View
            builder.RegisterType<NewsFeedPopup>().ExternallyOwned();
            
            //Item
            builder.RegisterType<NewsFeedMessageVideoContentItem>().ExternallyOwned();
            builder.RegisterType<NewsFeedMessageImageItem>().ExternallyOwned();
            builder.RegisterType<NewsFeedMessageImageWithCoinsItem>().ExternallyOwned();
            builder.RegisterType<NewsFeedMessageTitleItem>().ExternallyOwned();
            // These two are the item types that the background presenter's factories create
            // through IUIFactory.
            builder.RegisterType<NewsFeedBackgroundItem>().ExternallyOwned();
            builder.RegisterType<NewsFeedStaticBackgroundItem>().ExternallyOwned();
            builder.RegisterType<NewsFeedMessageContentBonusItem>().ExternallyOwned();
        }
    }
}
