/*
 * Registers the starter kit feature's views, presenters, interactors, storages, model builders and
 * services with an Autofac container builder. The indication view is created in the scope of
 * AlbumStarterKitPresenter, and its sub-views are taken from its properties rather than built on
 * their own. Storages are single instances exposed under a read interface and a mutable one, so
 * readers and writers share the same state. Most other types use Autofac's default of a new
 * instance per resolve. RegisterViews is a separate entry point that registers the view types
 * themselves.
 */
using Autofac;
using BRITEVEX.SlotoCards.API.Util;
using BRITEVEX.SlotoCardsV2.StarterKit.Interactor;
using BRITEVEX.SlotoCardsV2.StarterKit.Model.ModelBuilders;
using BRITEVEX.SlotoCardsV2.StarterKit.Presenter;
using BRITEVEX.SlotoCardsV2.StarterKit.Service;
using BRITEVEX.SlotoCardsV2.StarterKit.Storage;
using BRITEVEX.SlotoCardsV2.StarterKit.View;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Bootstrap
{
    public class StarterKitConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            // Each sub-view registration below resolves this view and reads a property from it, so
            // it returns a part of the view that belongs to the current scope.
            builder.Register(c => c.CreateView<AlbumStarterKitIndicationView>())
                .As<IAlbumStarterKitIndicationView>()
                .InScopeOf(typeof(AlbumStarterKitPresenter));
            // ExternallyOwned stops Autofac from disposing these sub-views when a scope ends; they
            // belong to the indication view that exposes them.
            builder.Register(c => c.Resolve<IAlbumStarterKitIndicationView>().ProgressBarView)
                .As<IStarterKitProgressBarView>()
                .ExternallyOwned();
            builder.Register(c => c.Resolve<IAlbumStarterKitIndicationView>().ExpandedPanelView)
                .As<IStarterKitExpandedPanelView>()
                .ExternallyOwned();
            builder.Register(c => c.Resolve<IAlbumStarterKitIndicationView>().PrizePreviewView)
                .As<IStarterKitPrizePreviewView>()
                .ExternallyOwned();
            builder.Register(c => c.Resolve<IAlbumStarterKitIndicationView>().ExpandedRecompletionPanelView)
                .As<IStarterKitRecompletionExpandedPanelView>()
                .ExternallyOwned();

            // Presenters are registered as their own types, so they are resolved by concrete type,
            // and each resolve gives a new instance.
            builder.RegisterType<AlbumStarterKitLoadingPresenter>();
            builder.RegisterType<AlbumStarterKitIndicationPresenter>();
            builder.RegisterType<StarterKitUpdateUserStatePresenter>();
            builder.RegisterType<StarterKitExpandedPanelPresenter>();
            builder.RegisterType<StarterKitPrizePreviewPresenter>();
            builder.RegisterType<AlbumStarterKitPresenter>();
            builder.RegisterType<StarterKitUpdateRecompletionUserStatePresenter>();
            builder.RegisterType<StarterKitRecompletionExpandedPanelPresenter>();
            
            // SingleInstance with two interfaces means one shared object, so changes made through
            // the mutable interface are seen by code that holds the read-only one.
            builder.RegisterType<StarterKitDynamicAssetsStorage>()
                .As<IStarterKitDynamicAssetsStorage>()
                .As<IStarterKitDynamicAssetsStorageMutable>()
                .SingleInstance();
            builder.RegisterType<StarterKitUserStateStorage>()
                .As<IStarterKitUserStateStorage>()
                .As<IStarterKitUserStateStorageMutable>()
                .SingleInstance();
            builder.RegisterType<StarterKitCollectiblesRewardsStorage>()
                .As<IStarterKitCollectiblesRewardsStorage>()
                .As<IStarterKitCollectiblesRewardsStorageMutable>()
                .SingleInstance();

            // The config is also shared as one instance for the whole container.
            builder.RegisterType<StarterKitConfig>().As<IStarterKitConfig>().SingleInstance();
            // Interactors and the mutators below get a fresh instance on each resolve.
            builder.RegisterType<StarterKitLoadingInteractor>().As<IStarterKitLoadingInteractor>();
            builder.RegisterType<StarterKitPrizePreviewInteractor>().As<IStarterKitPrizePreviewInteractor>();
            builder.RegisterType<StarterKitRecompletionInteractor>().As<IStarterKitRecompletionInteractor>();
            builder.RegisterType<StarterKitExpandedPanelInteractor>().As<IStarterKitExpandedPanelInteractor>();
            builder.RegisterType<StarterKitDynamicAssetsStorageMutator>().As<IStarterKitDynamicAssetsStorageMutator>();
            // The exposed interface name differs from the class name, so consumers must ask for
            // IStarterKitMilestonesProgressStateStorageMutator to get this mutator.
            builder.RegisterType<StarterKitUserStateStorageMutator>().As<IStarterKitMilestonesProgressStateStorageMutator>();
            builder.RegisterType<StarterKitCollectiblesRewardsStorageMutator>().As<IStarterKitCollectiblesRewardsStorageMutator>();
            
            builder.RegisterType<StarterKitMilestoneModelBuilder>().As<IStarterKitMilestoneModelBuilder>();
            // As above, this builder is reached through IUserMilestoneProgressModelBuilder, not
            // through a name matching the class.
            builder.RegisterType<StarterKitUserStateModelBuilder>().As<IUserMilestoneProgressModelBuilder>();
            builder.RegisterType<StarterKitUserStateRecompletionModelBuilder>().As<IStarterKitUserStateRecompletionModelBuilder>();
            builder.RegisterType<StarterKitCollectiblesRewardsModelBuilder>().As<IStarterKitCollectiblesRewardsModelBuilder>();
            builder.RegisterType<StarterKitRewardsModelBuilder>().As<IStarterKitRewardsModelBuilder>();
            
            builder.RegisterType<MilestoneService>().As<IMilestoneService>();

            builder.RegisterType<BRITEVEX.SlotoCardsV2.StarterKit.Command.GetStarterKitRewardsCommand>()
                .As<BRITEVEX.SlotoCardsV2.StarterKit.Command.IGetStarterKitRewardsCommand>();

            // Registered only as its concrete type, with one shared instance.
            builder.RegisterType<CardTypeConverter>().SingleInstance();
        }

        public static void RegisterViews(ContainerBuilder builder)
        {
            // View's should be registered explicitly to support their dependencies to present.
            builder.RegisterType<AlbumStarterKitIndicationView>();
            
            // Milestone pin and box views and the prize preview item views are registered only as
            // themselves, with no interface, and get a new instance on each resolve.
            builder.RegisterType<StarterKitMilestonePinView>();
            builder.RegisterType<StarterKitMilestoneBoxView>();

            builder.RegisterType<StarterKitPrizePreviewItemView>();
            builder.RegisterType<StarterKitPrizePreviewItemsHolderView>();
        }
    }
}
