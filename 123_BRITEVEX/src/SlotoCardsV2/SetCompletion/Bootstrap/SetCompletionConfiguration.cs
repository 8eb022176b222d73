/*
 * Registers the set completion feature's services with an Autofac ContainerBuilder.
 * ConfigureBuilder is the entry point: it registers shared commands, services, loading and collect
 * types, then delegates to RegisterRegular, RegisterClans and RegisterShiny for the three
 * completion flows, and finishes with the error handling configuration. RegisterViews is separate
 * and is not called from ConfigureBuilder, so a host must call both for the view classes to
 * resolve as concrete types. Each flow registers its storage with InScopeOf keyed to
 * SetCompletionPresenter, so the three storages share one scope type.
 */
using Autofac;
using SF.Common.Time;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Bootstrap;
using BRITEVEX.SlotoCardsV2.SetCompletion.Restoring.Command;
using BRITEVEX.SlotoCardsV2.SetCompletion.Api.Command;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Service;
using BRITEVEX.SlotoCardsV2.SetCompletion.Restoring.Presenter;
using BRITEVEX.SlotoCardsV2.SetCompletion.Restoring.Interactor;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Analytics;
using BRITEVEX.SlotoCardsV2.Album.Common.Interactor;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Routing;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.ModelSpecifier;
using BRITEVEX.SlotoCardsV2.SetCompletion.Root.Presenter;
using BRITEVEX.SlotoCardsV2.SetCompletion.RegularSetCompleted.Common.Storage;
using BRITEVEX.SlotoCardsV2.SetCompletion.RegularSetCompleted.Single.View;
using BRITEVEX.SlotoCardsV2.SetCompletion.RegularSetCompleted.Loading.Handler;
using BRITEVEX.SlotoCardsV2.SetCompletion.RegularSetCompleted.Router;
using BRITEVEX.SlotoCardsV2.SetCompletion.RegularSetCompleted.Router.Interactor;
using BRITEVEX.SlotoCardsV2.SetCompletion.RegularSetCompleted.Single.Presenter;
using BRITEVEX.SlotoCardsV2.SetCompletion.SetCompletedResult.Presenter;
using BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Common.Storage;
using BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Single.View;
using BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Loading.Handler;
using BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Router;
using BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Root.Interactor;
using BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Single.Presenter;
using BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.View;
using BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.Presenter;
using BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation.Bootstrap;
using BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.Component.SetsPresentation;
using BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.Component.SetsPresentation.Factory;
using BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.Component.SetsPresentation.View;
using BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.Component.SetsRewardsAnimation;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Component.ExtraRewards;
using BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Common.Component.Collect;
using BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Common.Storage;
using BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Loading.Handler;
using BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Router;
using BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Router.Interactor;
using BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Single.Presenter;
using BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Single.View;
using BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Collect;
using BRITEVEX.SlotoCardsV2.Common.View.Factory;
using BRITEVEX.SlotoCardsV2.SetCompletion.Loading.Presenter;
using BRITEVEX.SlotoCardsV2.SetCompletion.Loading.Interactor;
using BRITEVEX.SlotoCardsV2.SetCompletion.Loading.Common;
using BRITEVEX.SlotoCardsV2.SetCompletion.Loading.Strategy;
using BRITEVEX.SlotoCardsV2.SetCompletion.SetCompletionCollect.Presenter;
using BRITEVEX.SlotoCardsV2.SetCompletion.SetCompletionCollect.Interactor;
using BRITEVEX.SlotoCardsV2.SetCompletion.SetCompletionBatchCollect.Presenter;
using BRITEVEX.SlotoCardsV2.SetCompletion.SetCompletionBatchCollect.Interactor;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Bootstrap
{
    /// <summary>
    /// Static and stateless; its methods only add registrations to the builder they are given.
    /// </summary>
    public static class SetCompletionConfiguration
    {
        /// <summary>
        /// Shared services come first, then the three flows, then error handling. Within this
        /// method only ILoadSetsStrategy has more than one registration, so that is where the order
        /// of lines changes the result.
        /// </summary>
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            // Each call discards the returned registration builder with _ =. Autofac's default
            // lifetime applies, a new instance per dependency, unless a scoping call follows.
            _ = builder.RegisterType<SetCompletionLoadBonusesForRestoreCommand>()
                .As<ISetCompletionLoadBonusesForRestoreCommand>();
            _ = builder.RegisterType<DelayWrapper>().As<IDelayWrapper>();

            _ = builder.RegisterType<AlbumRewardProvider>()
                .As<IAlbumRewardProvider>();

            _ = builder.RegisterType<SetCompletionBonusService>()
                .As<ISetCompletionBonusService>();

            _ = builder.RegisterType<SetCompletionAnalytics>()
                .As<ISetCompletionAnalytics>();

            _ = builder.RegisterType<ProcessSetRewardsCommand>()
                .As<IProcessSetRewardsCommand>();

            // AsImplementedInterfaces exposes AlbumUrlResolver under every interface it
            // implements, so adding an interface to that class changes what it serves here without
            // editing this line.
            _ = builder.RegisterType<AlbumUrlResolver>()
                .AsImplementedInterfaces();

            _ = builder.RegisterType<ShareSetCommand>()
                .As<IShareSetCommand>();

            _ = builder.RegisterType<SetCompletionInfoSpecifier>()
                .As<ISetCompletionInfoSpecifier>();

            // WebImageNodeFactory and SetCompletedExtraRewards add their own registrations to the
            // same builder through static Register methods.
            WebImageNodeFactory.Register(builder);

            SetCompletedExtraRewards.Register(builder);

            _ = builder.RegisterType<SetCompletionLoadingInteractor>()
                .As<ISetCompletionLoadingInteractor>();
            // Types registered without As, such as this presenter, resolve only by their concrete
            // type.
            _ = builder.RegisterType<SetCompletionLoadingPresenter>();
            _ = builder.RegisterType<SetCompletedAlbumInfoLoader>()
                .As<ISetCompletedAlbumInfoLoader>();
            _ = builder.RegisterType<SetCompletionInfoFactory>()
                .As<ISetCompletionInfoFactory>();
            _ = builder.RegisterType<SetCompletionLoadHandler>()
                .As<ISetCompletionLoadHandler>();

            // Both load strategies are registered as ILoadSetsStrategy. A consumer taking
            // IEnumerable<ILoadSetsStrategy> receives both, while a single ILoadSetsStrategy
            // dependency gets LoadSetsBySpecifiedKeyInfoStrategy because it is registered last.
            // Swapping these two lines changes that default.
            _ = builder.RegisterType<LoadSetsByAffectedKeyInfoStrategy>()
                .As<ILoadSetsStrategy>();

            _ = builder.RegisterType<LoadSetsBySpecifiedKeyInfoStrategy>()
                .As<ILoadSetsStrategy>();

            // SetCompletionPresenter is also the scope type passed to InScopeOf for all three flow
            // storages.
            _ = builder.RegisterType<SetCompletionPresenter>();

            // The three flow helpers are private and reached only from here.
            RegisterRegular(builder);
            RegisterClans(builder);
            RegisterShiny(builder);

            _ = builder.RegisterType<SetCompletedResultPresenter>();

            _ = builder.RegisterType<SetCompletionCollectPresenter>();
            _ = builder.RegisterType<SetCompletionCollectInteractor>().As<ISetCompletionCollectInteractor>();
            _ = builder.RegisterType<SetCompletionBatchCollectPresenter>();
            _ = builder.RegisterType<SetCompletionBatchCollectInteractor>()
                .As<ISetCompletionBatchCollectInteractor>();

            _ = builder.RegisterType<SetCompletionRestoringPresenter>();
            _ = builder.RegisterType<SetCompletionRestoringInteractor>()
                .As<ISetCompletionRestoringInteractor>();

            // Error handling is registered last. Any registration it makes for a service type
            // already registered above becomes the one Autofac returns for a single resolution.
            ErrorHandlingConfiguration.ConfigureBuilder(builder);
        }

        /// <summary>
        /// Registers the view classes as their concrete types only. ClansSetCompletedView and
        /// ClansSetCompletedAccumulatedPopup are also registered in RegisterClans through factory
        /// lambdas under their interfaces, so those interface registrations do not depend on this
        /// method.
        /// </summary>
        public static void RegisterViews(ContainerBuilder builder)
        {
            _ = builder.RegisterType<SetCompletionView>();

            _ = builder.RegisterType<ClansSetCompletedView>();
            _ = builder.RegisterType<ClansSetCompletedAccumulatedPopup>();

            _ = builder.RegisterType<ClansSetCompletedSetItemView>();

            _ = builder.RegisterType<ShinySetCompletedView>();
            _ = builder.RegisterType<ShinySetCompletedCoinsOnlyView>();
        }

        /// <summary>
        /// Regular flow: storage, load handler, router with its interactor, popup presenter and a
        /// view factory.
        /// </summary>
        private static void RegisterRegular(ContainerBuilder builder)
        {
            // The storage is the only registration in this method passed to InScopeOf, keyed to
            // SetCompletionPresenter.
            _ = builder.RegisterType<RegularSetCompletedStorage>()
                .As<IRegularSetCompletedStorage>()
                .InScopeOf(new[] { typeof(SetCompletionPresenter) });

            _ = builder.RegisterType<RegularSetCompletedLoadHandler>()
                .As<IRegularSetCompletedLoadHandler>();

            _ = builder.RegisterType<RegularSetCompletedRouter>();
            _ = builder.RegisterType<RegularSetCompletedRouterInteractor>()
                .As<IRegularSetCompletedRouterInteractor>();

            _ = builder.RegisterType<SetCompletionPopupPresenter>();
            _ = builder.RegisterType<RegularSetCompletedViewFactory>()
                .As<IRegularSetCompletedViewFactory>();
        }

        /// <summary>
        /// Clans flow. Besides storage, handler and router, it registers the single and accumulated
        /// presenters, their views built through ViewUtilities, the multiple-items presentation
        /// scope, and the sets animation, item factory and rewards animation used with the
        /// accumulated popup.
        /// </summary>
        private static void RegisterClans(ContainerBuilder builder)
        {
            _ = builder.RegisterType<ClansSetCompletedStorage>()
                .As<IClansSetCompletedStorage>()
                .InScopeOf(new[] { typeof(SetCompletionPresenter) });

            _ = builder.RegisterType<ClansSetCompletedLoadHandler>()
                .As<IClansSetCompletedLoadHandler>();

            _ = builder.RegisterType<ClansSetCompletedRouter>();
            _ = builder.RegisterType<ClansSetCompletedRouterInteractor>()
                .As<IClansSetCompletedRouterInteractor>();

            _ = builder.RegisterType<ClansSetCompletedPresenter>();

            // The view is built by ViewUtilities.CreateView from the component context c rather
            // than by constructor injection. It is registered under its interface with InScopeOf
            // keyed to ClansSetCompletedPresenter.
            _ = builder.Register(c =>
                {
                    var view = ViewUtilities.CreateView<ClansSetCompletedView>(c);

                    return view;
                })
                .As<IClansSetCompletedView>()
                .InScopeOf(new[] { typeof(ClansSetCompletedPresenter) });

            _ = builder.RegisterType<ClansSetCompletedAccumulatedPresenter>();

            // Same pattern for the accumulated popup, keyed to
            // ClansSetCompletedAccumulatedPresenter. IClansSetCompletedAccumulatedPopup is the
            // type that ClansSetCompletedSetsAnimation and ClansSetCompletedSetsRewardsAnimation
            // attach to.
            _ = builder.Register(c =>
                {
                    var view = ViewUtilities.CreateView<ClansSetCompletedAccumulatedPopup>(c);

                    return view;
                })
                .As<IClansSetCompletedAccumulatedPopup>()
                .InScopeOf(new[] { typeof(ClansSetCompletedAccumulatedPresenter) });

            MultipleItemsPresentationScopeConfiguration.Register(builder);

            _ = builder.RegisterType<ClansSetCompletedSetsAnimation>()
                .As<IClansSetCompletedSetsAnimation>();
            _ = builder.RegisterType<ClansSetCompletedSetsItemFactory>()
                .As<IClansSetCompletedSetsItemFactory>();

            _ = builder.RegisterType<ClansSetCompletedSetsRewardsAnimation>()
                .As<IClansSetCompletedSetsRewardsAnimation>();
        }

        /// <summary>
        /// Shiny flow: storage, load handler, collect, router with interactor, presenter, view
        /// factory and a separate collect router. All use the default lifetime except the storage.
        /// </summary>
        private static void RegisterShiny(ContainerBuilder builder)
        {
            _ = builder.RegisterType<ShinySetCompletedStorage>()
                .As<IShinySetCompletedStorage>()
                .InScopeOf(new[] { typeof(SetCompletionPresenter) });

            _ = builder.RegisterType<ShinySetCompletedLoadHandler>()
                .As<IShinySetCompletedLoadHandler>();

            _ = builder.RegisterType<ShinySetCompletedCollect>()
                .As<IShinySetCompletedCollect>();

            _ = builder.RegisterType<ShinySetCompletedRouter>();
            _ = builder.RegisterType<ShinySetCompletedRouterInteractor>()
                .As<IShinySetCompletedRouterInteractor>();

            _ = builder.RegisterType<ShinySetCompletedPresenter>();
            _ = builder.RegisterType<ShinySetCompletedViewFactory>()
                .As<IShinySetCompletedViewFactory>();

            _ = builder.RegisterType<ShinySetCompletedCollectRouter>();
        }
    }
}
