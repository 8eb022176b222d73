/*
 * Registers the album feature's services, presenters, routers, storage and views with an Autofac
 * container builder. ConfigureBuilder maps interactors, analytics and helpers to their interfaces,
 * registers presenters and routers as concrete types, makes two storage types shared singletons,
 * and binds five view interfaces to factory delegates tied to a presenter type. RegisterViews adds
 * the concrete view classes and a bindings factory. Both methods only add registrations and
 * resolve nothing, so they must run on the builder before it is built.
 */
using Autofac;
using Monosyne;
using BRITEVEX.SlotoCardsV2.Album.Analytics;
using BRITEVEX.SlotoCardsV2.Album.Album.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.WOS.View;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.WOS.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.WOS.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.AceMachine.View;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.AceMachine.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.AceMachine.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.Recompletion.View;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.Recompletion.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.Recompletion.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.ConversionDuplicates.View;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.ConversionDuplicates.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.ConversionDuplicates.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.Common.View;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyChallenge.View;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyChallenge.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyChallenge.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyWand.View;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyWand.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyWand.Interactor;

using BRITEVEX.SlotoCardsV2.Album.Album.View;
using BRITEVEX.SlotoCardsV2.Album.Album.Presenter;
using SF.Common.Utils;
using BRITEVEX.SlotoCardsV2.Album.Common.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Album.Commands;
using BRITEVEX.SlotoCardsV2.Album.Album.Storage;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.ConversionDuplicates.Storage;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Bootstrap
{
    /// <summary>
    /// Holds only static methods and no state, so callers use it directly on a ContainerBuilder
    /// without creating an instance.
    /// </summary>
    public class AlbumConfiguration
    {
        /// <summary>
        /// Registrations here with no lifetime modifier use Autofac's default of a new instance per
        /// dependency, so each resolution of those types gets its own object.
        /// </summary>
        public static void ConfigureBuilder(ContainerBuilder builder)
        {   
            // Because As is used without AsSelf, these types are resolvable only through their
            // interfaces; asking the container for the concrete class would fail.
            builder.RegisterType<SetProgressCalculator>().As<ISetProgressCalculator>();
            builder.RegisterType<AlbumAnalytics>().As<IAlbumAnalytics>();
            builder.RegisterType<AlbumIndicationAnalytics>().As<IAlbumIndicationAnalytics>();
            builder.RegisterType<AlbumSetsInteractor>().As<IAlbumSetsInteractor>();
            builder.RegisterType<AlbumHeaderInteractor>().As<IAlbumHeaderInteractor>();
            builder.RegisterType<AlbumBgInteractor>().As<IAlbumBgInteractor>();
            builder.RegisterType<AlbumInteractor>().As<IAlbumInteractor>();
            builder.RegisterType<AlbumEndCountdownInteractor>().As<IAlbumEndCountdownInteractor>();
          
            builder.RegisterType<AlbumWosIndicationInteractor>().As<IAlbumWosIndicationInteractor>();
            
            builder.RegisterType<AlbumAceIndicationInteractor>().As<IAlbumAceIndicationInteractor>();
            builder.RegisterType<AlbumAceChallengeIndicationInteractor>().As<IAlbumAceChallengeIndicationInteractor>();
            
            builder.RegisterType<AlbumRecompletionIndicationInteractor>().As<IAlbumRecompletionIndicationInteractor>();
            builder.RegisterType<AlbumConversionIndicationInteractor>().As<IAlbumConversionIndicationInteractor>();
            
            builder.RegisterType<AlbumProgressIndicationInteractor>().As<IAlbumProgressIndicationInteractor>();
            
            builder.RegisterType<AlbumShinyChallengeIndicationInteractor>().As<IAlbumShinyChallengeIndicationInteractor>();
            builder.RegisterType<AlbumShinyWandIndicationInteractor>().As<IAlbumShinyWandIndicationInteractor>();
            
            //menu
            builder.RegisterType<AlbumMenuInteractor>().As<IAlbumMenuInteractor>();
            builder.RegisterType<AlbumArchiveInteractor>().As<IAlbumArchiveInteractor>();
            //wos
            builder.RegisterType<AlbumWosRouterInteractor>().As<IAlbumWosRouterInteractor>();
            
            
            //restore minigame
            builder.RegisterType<AlbumRestoringMiniGameInteractor>().As<IAlbumRestoringMiniGameInteractor>();
            
            //Album - Presenter
            builder.RegisterType<AlbumViewProvider>().As<IAlbumViewProvider>();
            builder.RegisterType<AlbumShinyIndicationViewProvider>().As<IAlbumShinyIndicationViewProvider>();
            
            // Presenters are registered without As, so they are resolved by their concrete type
            // and are not reachable through any interface.
            builder.RegisterType<AlbumInfoPresenter>();
            builder.RegisterType<AlbumSetsPresenter>();
            builder.RegisterType<AlbumHeaderPresenter>();
            builder.RegisterType<AlbumBgPresenter>();
            builder.RegisterType<AlbumPresenter>();
            builder.RegisterType<AlbumEndCountdownPresenter>();
            
            //wos
            builder.RegisterType<AlbumWosIndicationPresenter>();
            // Routers follow the presenter pattern: concrete registration, with a new instance for
            // each resolution.
            builder.RegisterType<AlbumWosRouter>();
            
            //ace machine
            builder.RegisterType<AlbumAceIndicationPresenter>();
            builder.RegisterType<AlbumAceChallengeIndicationPresenter>();
            builder.RegisterType<AlbumAceMachineRouter>();
            
            //recompletion
            builder.RegisterType<AlbumRecompletionIndicationPresenter>();
            builder.RegisterType<AlbumConversionIndicationPresenter>();
            
            builder.RegisterType<AlbumProgressIndicationPresenter>();
            
            builder.RegisterType<AlbumShinyChallengeIndicationPresenter>();
            builder.RegisterType<AlbumShinyWandIndicationPresenter>();
            
            //menu
            builder.RegisterType<AlbumMenuPresenter>();
            builder.RegisterType<AlbumArchivePresenter>();
            builder.RegisterType<ArchivedGalleryRouter>();
            
            //restoring minigame
            builder.RegisterType<AlbumRestoringMiniGamePresenter>();
            
            // The factory is exposed only as its interface, while AlbumStorage below is registered
            // concretely, so it can be resolved directly, for example by code that builds storage
            // on demand.
            builder.RegisterType<AlbumStorageFactory>().As<IAlbumStorageFactory>();
            builder.RegisterType<AlbumStorage>();
            
            // One registration exposing two interfaces with SingleInstance means both interfaces
            // resolve to the same object for the container's lifetime, so writes made through the
            // mutable interface are seen by every holder of the read-only one.
            builder.RegisterType<CollectionAlbumStorage>()
                .As<ICollectionAlbumStorage>()
                .As<ICollectionAlbumStorageMutable>()
                .SingleInstance();
            
            // Same shared-singleton pattern as the collection storage: read-only and mutable
            // interfaces point at one instance.
            builder.RegisterType<ConversionInfoStorage>()
                .As<IConversionInfoStorage>()
                .As<IConversionInfoStorageMutable>()
                .SingleInstance();
            
            // Registered only as its interface, with a new instance for each resolution.
            builder.RegisterType<ShinableAlbumFlagProvider>().As<IShinableAlbumFlagProvider>();
            
            // A delegate registration: Autofac calls the lambda with the component context instead
            // of choosing a constructor. Only the interface is bound here, so resolving IAlbumView
            // goes through this delegate while resolving AlbumView itself uses the concrete
            // registration in RegisterViews. Each line pairs a view with the presenter type passed
            // to InScopeOf.
            builder.Register(c => ViewUtilities.CreateView<AlbumView>(c)).As<IAlbumView>().InScopeOf<AlbumView>(typeof(AlbumPresenter));
            // Same delegate-and-scope pattern for the recompletion indication, paired with its own
            // presenter type.
            builder.Register(c => ViewUtilities.CreateView<AlbumRecompletionIndicationView>(c)).As<IAlbumRecompletionIndicationView>().InScopeOf<AlbumRecompletionIndicationView>(typeof(AlbumRecompletionIndicationPresenter));
            // The conversion duplicates view is paired with AlbumConversionIndicationPresenter;
            // the two names differ, so the view and presenter types must be kept matched when
            // either is renamed.
            builder.Register(c => ViewUtilities.CreateView<AlbumConversionDuplicatesIndicationView>(c)).As<IAlbumConversionDuplicatesIndicationView>().InScopeOf<AlbumConversionDuplicatesIndicationView>(typeof(AlbumConversionIndicationPresenter));
            builder.Register(c => ViewUtilities.CreateView<AlbumAceChallengeIndicationView>(c)).As<IAlbumAceChallengeIndicationView>().InScopeOf<AlbumAceChallengeIndicationView>(typeof(AlbumAceChallengeIndicationPresenter));
            // Only these five views get an interface registration in this file; the other
            // indication views are resolvable only by concrete type.
            builder.Register(c => ViewUtilities.CreateView<AlbumShinyWandIndicationView>(c)).As<IAlbumShinyWandIndicationView>().InScopeOf<AlbumShinyWandIndicationView>(typeof(AlbumShinyWandIndicationPresenter));

            
            // Registered concretely without a lifetime modifier, so each consumer gets its own
            // timer instance.
            builder.RegisterType<CountDownTimer>();
        }


        /// <summary>
        /// Adds the concrete view registrations. It is a separate method from ConfigureBuilder, so
        /// each must be called on the builder for its registrations to exist.
        /// </summary>
        public static void RegisterViews(ContainerBuilder builder)
        {
            // The bindings factory is the only type in this method mapped to an interface.
            builder.RegisterType<AlbumSetsBindingFactory>().As<IAlbumSetsBindingFactory>();
            
            builder.RegisterType<AlbumHeaderView>();
            // This concrete registration is independent of the IAlbumView delegate in
            // ConfigureBuilder; both exist, and which one is used depends on whether the concrete
            // type or the interface is requested.
            builder.RegisterType<AlbumView>();
            
            // ExternallyOwned stops Autofac from disposing these container views when their
            // lifetime scope ends, so whoever resolves them is responsible for their disposal.
            builder.RegisterType<AlbumSetItemContainerView>().ExternallyOwned();
            builder.RegisterType<AlbumSetItemView>();
            builder.RegisterType<AlbumEndTimerView>();
            builder.RegisterType<AlbumWosIndicationView>();
            builder.RegisterType<AlbumAceIndicationView>();
            builder.RegisterType<AlbumAceChallengeIndicationView>();
            builder.RegisterType<AlbumRecompletionIndicationView>();
            builder.RegisterType<AlbumConversionDuplicatesIndicationView>();
            builder.RegisterType<AlbumIndicationContainer>();
            builder.RegisterType<AlbumShinyShowIndicationView>();
            builder.RegisterType<AlbumProgressIndicationView>();
             builder.RegisterType<AlbumMenuView>();
             builder.RegisterType<AlbumStarterKitView>();

            // Registered concretely here, alongside its interface binding through a delegate in
            // ConfigureBuilder.
            builder.RegisterType<AlbumShinyWandIndicationView>();
        }
    }
}
