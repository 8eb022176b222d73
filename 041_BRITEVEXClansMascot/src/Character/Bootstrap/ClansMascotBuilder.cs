/*
 * Assembles a mascot presentation from a character context. Build creates a PresentationBuilder
 * over the parent lifetime scope and the scheduler captured at construction, supplies
 * Configuration as its registration callback and builds a ClansMascotFlowRootPresenter from it.
 * Configuration applies the shared scoped UI factory setup and registers the caller's context as
 * an externally owned instance. It then registers the loading, timer, progress, spaceship, item
 * list, payment, tutorial and item-restoring components. Views bound through CreateView are tied
 * with InScopeOf to a named presenter, and the payment-info storage is the single SingleInstance
 * registration.
 */
using Autofac;
using Monosyne.Content;
using Monosyne.Threading;
using BRITEVEX.ClansMascot.Character.Cancellation;
using BRITEVEX.ClansMascot.Character.Command;
using BRITEVEX.ClansMascot.Character.Context;
using BRITEVEX.ClansMascot.Character.Data;
using BRITEVEX.ClansMascot.Character.Data.Interactor;
using BRITEVEX.ClansMascot.Character.Holder;
using BRITEVEX.ClansMascot.Character.ItemList;
using BRITEVEX.ClansMascot.Character.ItemList.View;
using BRITEVEX.ClansMascot.Character.ItemList.Model;
using BRITEVEX.ClansMascot.Character.ItemList.Payments.Storage;
using BRITEVEX.ClansMascot.Character.ItemList.Payments.Command;
using BRITEVEX.ClansMascot.Character.ItemList.Payments.Interactor;
using BRITEVEX.ClansMascot.Character.Loading.Interactor;
using BRITEVEX.ClansMascot.Character.Loading.Presenter;
using BRITEVEX.ClansMascot.Character.ItemReceivedRestoring;
using BRITEVEX.ClansMascot.Character.ItemReceivedRestoring.Presenter;
using BRITEVEX.ClansMascot.Character.ItemReceivedRestoring.Interactor;
using BRITEVEX.ClansMascot.Character.Provider;
using BRITEVEX.ClansMascot.Character.Root;
using BRITEVEX.ClansMascot.Character.State.Presenter;
using BRITEVEX.ClansMascot.Character.Tutorial.Interactor;
using BRITEVEX.ClansMascot.Character.Tutorial.ByeTutorial.View.Presenter;
using BRITEVEX.ClansMascot.Character.Tutorial.View;
using BRITEVEX.ClansMascot.Character.Tutorial.View.Presenter;
using BRITEVEX.ClansMascot.Character.Tutorial.ByeTutorial.View;
using BRITEVEX.ClansMascot.Character.View;
using BRITEVEX.ClansMascot.Character.View.Presenter;
using BRITEVEX.ClansMascot.Character.View.Presenter.ClanLobbyFlow;
using BRITEVEX.ClansMascot.Character.View.Presenter.ItemsPageFlow;
using BRITEVEX.ClansMascot.Character.View.Presenter.PreviewClanFlow;
using BRITEVEX.ClansMascot.Character.ItemList.Payments.Presenter;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.Bootstrap;

namespace BRITEVEX.ClansMascot.Character.Bootstrap
{
    /// <summary>
    /// The builder keeps only readonly dependencies set in the constructor, so one instance can
    /// build several presentations. Each presentation's context reaches the registrations only
    /// through the configuration lambda.
    /// </summary>
    internal class ClansMascotBuilder : IClansMascotBuilder
    {
        /// <summary>
        /// The Autofac scope that resolved this builder, passed to every PresentationBuilder as its
        /// parent.
        /// </summary>
        private readonly ILifetimeScope _parentScope;
        private readonly IScopedUiFactoryConfiguration _scopedUiFactoryConfiguration;
        /// <summary>
        /// Read once from IThreadEnvironment when the builder is constructed and reused for every
        /// Build call.
        /// </summary>
        private readonly System.Threading.Tasks.TaskScheduler _scheduler;

        public ClansMascotBuilder(ILifetimeScope parentScope, IThreadEnvironment threadEnvironment,
            IScopedUiFactoryConfiguration scopedUiFactoryConfiguration)
        {
            _parentScope = parentScope;
            _scopedUiFactoryConfiguration = scopedUiFactoryConfiguration;
            _scheduler = threadEnvironment.TaskScheduler;
        }

        /// <summary>
        /// characterContext is captured by the lambda, so each Build call registers its own context
        /// while sharing the builder's parent scope and scheduler.
        /// </summary>
        public PresentationRoot Build(IClansMascotCharacterContext characterContext)
        {
            return new PresentationBuilder(_parentScope, _scheduler)
                .SetConfiguration(b => Configuration(b, characterContext))
                .Build<ClansMascotFlowRootPresenter>();
        }

        /// <summary>
        /// Only registers components; PresentationBuilder invokes it with the ContainerBuilder it
        /// supplies.
        /// </summary>
        private void Configuration(ContainerBuilder builder, IClansMascotCharacterContext characterContext)
        {
            // Called before the mascot registrations for a reason. Where a service appears both
            // there and below, Autofac's last-registration-wins rule makes the mascot registration
            // the default.
            _scopedUiFactoryConfiguration.ConfigureBuilder(builder);
            
            // Externally owned, so the container will not dispose the caller's context. Cancelling
            // and disposing its CancellationTokenSource stays with whoever created it.
            builder.RegisterInstance(characterContext)
                .As<IClansMascotCharacterContext>()
                .ExternallyOwned();

            builder.RegisterType<MascotCharacterViewContextProvider>()
                .As<IMascotCharacterViewContextProvider>();
            
            // This is the type Build asks for, and the scope within which the main view binding
            // below is shared.
            builder.RegisterType<ClansMascotFlowRootPresenter>();

            builder.RegisterType<ClansMascotAssetsLoadingInteractor>()
                .As<IClansMascotAssetsLoadingInteractor>();

            builder.RegisterType<ClansMascotMainAssetsLoadingPresenter>();
            builder.RegisterType<ClansMascotMainAssetsLoadingInteractor>()
                .As<IClansMascotMainAssetsLoadingInteractor>();

            builder.RegisterType<ClansMascotSpaceshipAssetsLoadingPresenter>();
            builder.RegisterType<ClansMascotSpaceshipAssetsLoadingInteractor>()
                .As<IClansMascotSpaceshipAssetsLoadingInteractor>();

            builder.RegisterType<ClansMascotItemsPageAssetsLoadingPresenter>();
            builder.RegisterType<ClansMascotItemsPageAssetsLoadingInteractor>()
                .As<IClansMascotItemsPageAssetsLoadingInteractor>();

            builder.RegisterType<ClansMascotCharacterAssetsLoadingPresenter>();
            builder.RegisterType<ClansMascotCharacterAssetsLoadingInteractor>()
                .As<IClansMascotCharacterAssetsLoadingInteractor>();
            builder.RegisterType<ClansMascotFeatureCancellationPresenter>();
            builder.RegisterType<ClansMascotFeatureCancellationInteractor>()
                .As<IClansMascotFeatureCancellationInteractor>();
            builder.RegisterType<ClansMascotHolderObserverPresenter>();
            builder.RegisterType<ClansMascotHolderObserverInteractor>()
                .As<IClansMascotHolderObserverInteractor>();
            builder.RegisterType<MascotChallengeInfoInteractor>()
                .As<IMascotChallengeInfoInteractor>();
            builder.RegisterType<GetFullMascotCharacterHolderCommand>()
                .As<IGetFullMascotCharacterHolderCommand>();
            // This concrete, externally owned registration is separate from the
            // IClansMascotMainView binding, and the container does not dispose instances it makes.
            builder.RegisterType<ClansMascotMainView>()
                .ExternallyOwned();
            // Scoping to the root presenter lets every presenter in one presentation see the same main
            // view instead of each creating its own.
            builder.Register(c => c.CreateView<ClansMascotMainView>())
                .As<IClansMascotMainView>()
                .InScopeOf(typeof(ClansMascotFlowRootPresenter));
            builder.RegisterType<ClansMascotTimerPresenter>();
            builder.RegisterType<ClansMascotTimerView>()
                .ExternallyOwned();
            // Tied to ClansMascotTimerPresenter, not the root, so the timer view is shared within
            // that presenter's scope only.
            builder.Register(c => c.CreateView<ClansMascotTimerView>())
                .As<IClansMascotTimerView>()
                .InScopeOf(typeof(ClansMascotTimerPresenter));
            // The progress view here and the intro-letter view below have only concrete,
            // externally owned registrations, with no interface bound via CreateView.
            builder.RegisterType<ClansMascotProgressPresenter>();
            builder.RegisterType<ClansMascotProgressView>()
                .ExternallyOwned();
            builder.RegisterType<ClansMascotSpaceshipPresenter>();
            builder.RegisterType<ClansMascotIntroLetterPresenter>();
            builder.RegisterType<ClansMascotSpaceshipView>()
                .ExternallyOwned();
            builder.RegisterType<ClansMascotIntroLetterView>()
                .ExternallyOwned();
            // Same per-presenter sharing, here within ClansMascotSpaceshipPresenter's scope.
            builder.Register(c => c.CreateView<ClansMascotSpaceshipView>())
                .As<IClansMascotSpaceshipView>()
                .InScopeOf(typeof(ClansMascotSpaceshipPresenter));
            builder.RegisterType<ClansMascotItemsListPresenter>();
            builder.RegisterType<ClansMascotItemsListAnalyticEventsPresenter>();
            // Not marked ExternallyOwned, unlike the views registered above, so if it implements
            // IDisposable the scope disposes it when the scope ends.
            builder.RegisterType<ClansMascotItemsListView>();
            builder.RegisterType<ClansMascotStartItemPagePresenter>();
            builder.RegisterType<ClansMascotStartLobbyPresenter>();
            builder.RegisterType<ClansMascotStartPreviewPresenter>();
            builder.RegisterType<ClansMascotMainItemPagePresenter>();
            builder.RegisterType<ClansMascotMainMyClanLobbyPresenter>();
            builder.RegisterType<ClansMascotMainShipMyClanLobbyPresenter>();
            builder.RegisterType<ClansMascotMainPreviewClanLobbyPresenter>();
            builder.RegisterType<ClansMascotMyClanLobbyAssetsLoadingPresenter>();
            builder.RegisterType<ClansMascotClanPreviewAssetsLoadingPresenter>();
            builder.RegisterType<ClansMascotCharacterTouchPresenter>();
            builder.RegisterType<ClansMascotSpeechBalloonPresenter>();
            builder.RegisterType<ClansMascotSpeechBalloonView>()
                .ExternallyOwned();
            // The speech balloon view and, below, the appearing-item view follow the timer
            // pattern, each shared inside its own presenter's scope.
            builder.Register(c => c.CreateView<ClansMascotSpeechBalloonView>())
                .As<IClansMascotSpeechBalloonView>()
                .InScopeOf(typeof(ClansMascotSpeechBalloonPresenter));
            builder.RegisterType<ClansMascotAppearingItemPresenter>();
            builder.RegisterType<ClansMascotAppearingItemView>()
                .ExternallyOwned();
            builder.Register(c => c.CreateView<ClansMascotAppearingItemView>())
                .As<IClansMascotAppearingItemView>()
                .InScopeOf(typeof(ClansMascotAppearingItemPresenter));
            builder.RegisterType<MascotBuildStateMainPresenter>();
            // Default lifetime, so every consumer gets its own builder instance.
            builder.RegisterType<ClansMascotItemsScrollBuilder>()
                .As<IClansMascotItemsScrollBuilder>();
            // The header and list-item types are externally owned; the container creates them but
            // never disposes them.
            builder.RegisterType<ClansMascotItemListHeader>()
                .ExternallyOwned();
            builder.RegisterType<ClansMascotListItem>()
                .ExternallyOwned();
            builder.RegisterType<ClansMascotTutorialListItem>()
                .ExternallyOwned();
            //Payments
            builder.RegisterType<ClansMascotPaymentInfoStorage>()
                .As<IClansMascotPaymentInfoStorage>()
                .As<IClansMascotPaymentInfoStorageMutable>()
                .SingleInstance();
            // The payment-info storage registered just above is SingleInstance with both
            // interfaces on one component. Readers and writers therefore receive one shared object
            // within the container built from this configuration. Unlike the module storages, it
            // does not depend on a scope tag.
            builder.RegisterType<UpdateClansMascotPaymentInfoCommand>()
                .As<IUpdateClansMascotPaymentInfoCommand>();
            builder.RegisterType<ClansMascotPaymentService>()
                .As<IClansMascotPaymentService>();
            builder.RegisterType<ClansMascotPaymentInteractor>()
                .As<IClansMascotPaymentInteractor>();
            builder.RegisterType<PrepareMascotPaymentDataPresenter>();
            builder.RegisterType<ClansMascotPaymentPresenter>();
            // Concrete-only registration, created anew on each resolve.
            builder.RegisterType<ClanMascotItemScrollModelsBuilder>();
            
            //Tutorial
            builder.RegisterType<MascotIntroTutorialInteractor>().As<IMascotIntroTutorialInteractor>();
            // The tutorial interactors are resolved through interfaces, while the tutorial
            // presenters and views below are registered as their own types with the default
            // lifetime.
            builder.RegisterType<MascotItemTabTutorialInteractor>().As<IMascotItemTabTutorialInteractor>();
            builder.RegisterType<ClansMascotIntroTutorialPresenter>();
            builder.RegisterType<ClansMascotByeTutorialPresenter>();
            builder.RegisterType<ClansMascotItemPageTutorialPresenter>();
            builder.RegisterType<ClansMascotTryItTutorialPresenter>();
            builder.RegisterType<ClansMascotTutorialAssetsLoadingPresenter>();
            builder.RegisterType<ClansMascotByeTutorialAssetsLoadingPresenter>();
            
            // These tutorial views are container-owned, so the scope disposes them when it ends if
            // they are disposable.
            builder.RegisterType<ClansMascotIntroTutorialView>();
            builder.RegisterType<ClansMascotByeTutorialView>();
            builder.RegisterType<ClansMascotItemTutorialView>();
            
            //Restore item to receive
            builder.RegisterType<MascotItemReceivedRestoringPresenter>();
            // The router and restoring presenter resolve by concrete type; the two restoring
            // interactors resolve through their interfaces.
            builder.RegisterType<MascotItemRestoreToReceiveRouter>();
            builder.RegisterType<MascotItemReceivedRestoringChallengeInteractor>().As<IMascotItemReceivedRestoringChallengeInteractor>();
            builder.RegisterType<MascotInfoItemReceivedRestoringInteractor>().As<IMascotInfoItemReceivedRestoringInteractor>();
        }
    }
}
