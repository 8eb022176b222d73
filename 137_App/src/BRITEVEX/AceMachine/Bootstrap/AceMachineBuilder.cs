// The program's own ace machine code (125/AceMachine), written from its callers and its contracts in 125/AceMachine.
using System.Threading.Tasks;
using Autofac;
using Monosyne.Threading;
using SF.Common.Time;
using SF.Common.UI;
using SF.Common.View;
using SF.Common.View.Sprite;
using BRITEVEX.AceMachine.AlbumIndication.Interactor;
using BRITEVEX.AceMachine.AlbumIndication.Presenter;
using BRITEVEX.AceMachine.AlbumIndication.View;
using BRITEVEX.AceMachine.API.Context;
using BRITEVEX.AceMachine.Common.Interactor;
using BRITEVEX.AceMachine.Common.Service.Services;
using BRITEVEX.AceMachine.ErrorHandling;
using BRITEVEX.AceMachine.Game.Interactor;
using BRITEVEX.AceMachine.Game.Presenter;
using BRITEVEX.AceMachine.Game.View;
using BRITEVEX.AceMachine.InfoScreen.Interactor;
using BRITEVEX.AceMachine.InfoScreen.Presenter;
using BRITEVEX.AceMachine.InfoScreen.View;
using BRITEVEX.AceMachine.Loading.Interactor;
using BRITEVEX.AceMachine.Loading.Presenter;
using BRITEVEX.AceMachine.Reel.Interactor;
using BRITEVEX.AceMachine.Reel.Presenter;
using BRITEVEX.AceMachine.Reel.View;
using BRITEVEX.AceMachine.Reel.View.Factory;
using BRITEVEX.AceMachine.Root.Presenter;
using BRITEVEX.AceMachine.WinningScreen.Interactor;
using BRITEVEX.AceMachine.WinningScreen.Presenter;
using BRITEVEX.AceMachine.WinningScreen.View;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using Fmc = BRITEVEX.FeatureMachineCommon;
using AceStorage = BRITEVEX.AceMachine.Common.Storage;
using AceFactories = BRITEVEX.AceMachine.Bootstrap.Factories;
using AceUtils = BRITEVEX.AceMachine.Common.Utils;

namespace BRITEVEX.AceMachine.Bootstrap
{
    /// <summary>
    /// Builds one opening of the album's machine: a presentation scope of its own under the parent scope, holding the
    /// album's state, assets and session winnings (the machine feature common classes, shared with the trophy machine).
    /// </summary>
    internal class AceMachineBuilder : IAceMachineBuilder
    {
        /// <summary>
        /// The scope that each opening's presentation scope is built under. Services registered
        /// there, such as the machine API client held per "Authenticated" scope, resolve through
        /// it.
        /// </summary>
        private readonly ILifetimeScope _parentLifetimeScope;
        private readonly TaskScheduler _scheduler;
        /// <summary>
        /// Build sets this field and MachineConfiguration reads it. Each Build replaces it, so the
        /// registrations use the context of the latest Build on this instance.
        /// </summary>
        private IAceMachineContext _context;

        public AceMachineBuilder(ILifetimeScope parentLifetimeScope, IThreadEnvironment threadEnvironment)
        {
            _parentLifetimeScope = parentLifetimeScope;
            _scheduler = threadEnvironment.TaskScheduler;
        }

        /// <summary>
        /// Returns the root of a new presentation tree whose root presenter is
        /// AceMachineRootPresenter. Each call builds a separate container, so two openings do not
        /// share storages or session stats.
        /// </summary>
        public PresentationRoot Build(IAceMachineContext context)
        {
            // Read by MachineConfiguration when the child container is configured.
            _context = context;

            // The MachineConfiguration method group captures this instance, so the child container
            // registers whatever _context holds when the configuration runs.
            return new PresentationBuilder(_parentLifetimeScope, _scheduler)
                .SetConfiguration(MachineConfiguration)
                .Build<AceMachineRootPresenter>();
        }

        private void MachineConfiguration(ContainerBuilder builder)
        {
            // ExternallyOwned means disposing the opening's scope does not dispose the context.
            // The caller that sent OpenAceMachine still owns it.
            builder.RegisterInstance(_context).As<IAceMachineContext>().ExternallyOwned();
            // Exposes the caller's view context to the opening's presenters.
            // AceMachineAlbumIndicationPresenter, for example, calls CreateChild on it and
            // disposes only that child, leaving this one to the caller.
            builder.RegisterInstance(_context.ViewContext).As<IViewContext>().ExternallyOwned();
            // No lifetime is given here, so each resolve gets a new overlay. The same holds for
            // DelayWrapper and the factories below.
            builder.RegisterType<Overlay>().As<IOverlay>();
            builder.RegisterType<DelayWrapper>().As<IDelayWrapper>();

            builder.RegisterType<SpriteFrameSheetFactory>().As<ISpriteFrameSheetFactory>();
            builder.RegisterType<Fmc.Bootstrap.Factories.DynamicTextSelectorFactory>()
                .As<AceFactories.IDynamicTextSelectorFactory>();

            // A single instance in this container serves both the ace contract and the common
            // IMachineConfig. MachineId comes from the album id with invariant culture, so album
            // 42 gives "42" on every locale.
            builder.RegisterType<AceMachineConfig>().As<IAceMachineConfig>().As<Fmc.Common.Interactor.IMachineConfig>().SingleInstance();
            // The common loader serves the ace contract, so ace code and machine feature common
            // code load assets the same way.
            builder.RegisterType<Fmc.Common.Interactor.MachineDynamicAssetsLoader>()
                .As<Fmc.Common.Interactor.IMachineDynamicAssetsLoader>().As<IAceMachineDynamicAssetsLoader>();
            builder.RegisterType<Fmc.Common.Interactor.MachineStateManager>()
                .As<Fmc.Common.Interactor.IMachineStateManager>().As<IAceMachineStateManager>();
            // One instance serves readers and writers, so what the mutators store is what the readers see.
            builder.RegisterType<Fmc.Common.Storage.DynamicAssetsStorage>()
                .As<Fmc.Common.Storage.IDynamicAssetsStorage>().As<Fmc.Common.Storage.IDynamicAssetsStorageMutable>()
                .As<AceStorage.IDynamicAssetsStorage>().As<AceStorage.IDynamicAssetsStorageMutable>().SingleInstance();
            // Both the ace and the common game state interfaces, read and mutable, resolve to one
            // object. State written by the common code is then what the ace presenters read.
            builder.RegisterType<AceStorage.GameStateStorage>()
                .As<AceStorage.IGameStateStorage>().As<AceStorage.IGameStateStorageMutable>()
                .As<Fmc.Common.Storage.IGameStateStorage>().As<Fmc.Common.Storage.IGameStateStorageMutable>().SingleInstance();
            // The mutator is new on each resolve, but it writes into the single
            // DynamicAssetsStorage registered above.
            builder.RegisterType<Fmc.Common.Interactor.DynamicAssetsStorageMutator>()
                .As<Fmc.Common.Interactor.IDynamicAssetsStorageMutator>().As<IDynamicAssetsStorageMutator>();
            // The common machine service is also the ace service contract.
            // GetAceMachineBalanceEventBusCommand does not use it; it calls IAceMachineApi from
            // the parent container directly.
            builder.RegisterType<Fmc.Common.Service.Services.MachineService>()
                .As<Fmc.Common.Service.Services.IMachineService>().As<IAceMachineService>();
            builder.RegisterType<Fmc.Common.Service.Services.MachineDynamicAssetsService>()
                .As<Fmc.Common.Service.Services.IMachineDynamicAssetsService>().As<IAceMachineDynamicAssetsService>();
            // The session's winnings last for the whole opening.
            builder.RegisterType<Fmc.Common.Storage.Session.SessionStatsStorage>()
                .As<Fmc.Common.Storage.Session.ISessionStatsStorage>().As<Fmc.Common.Storage.Session.ISessionStatsStorageMutable>()
                .As<AceStorage.ISessionStatsStorage>().As<AceStorage.ISessionStatsStorageMutable>().SingleInstance();
            // Kept single like the storage it updates, so every presenter adds winnings through
            // the same mutator.
            builder.RegisterType<Fmc.Common.Interactor.SessionStatsStorageMutator>()
                .As<Fmc.Common.Interactor.ISessionStatsStorageMutator>().As<ISessionStatsStorageMutator>().SingleInstance();

            // The model builders turn the service's data into models. Each resolve creates a new
            // builder.
            builder.RegisterType<Fmc.Common.Model.ModelBuilders.GameStateModelBuilder>().As<Fmc.Common.Model.ModelBuilders.IGameStateModelBuilder>();
            builder.RegisterType<Fmc.Common.Model.ModelBuilders.MachineModelBuilder>().As<Fmc.Common.Model.ModelBuilders.IMachineModelBuilder>();
            builder.RegisterType<Fmc.Common.Model.ModelBuilders.ReelModelBuilder>().As<Fmc.Common.Model.ModelBuilders.IReelModelBuilder>();
            builder.RegisterType<Fmc.Common.Model.ModelBuilders.UserModelBuilder>().As<Fmc.Common.Model.ModelBuilders.IUserModelBuilder>();
            builder.RegisterType<Fmc.Common.Model.ModelBuilders.PrizeModelBuilder>().As<Fmc.Common.Model.ModelBuilders.IPrizeModelBuilder>();
            builder.RegisterType<Fmc.Common.Model.ModelBuilders.ReelResultModelBuilder>().As<Fmc.Common.Model.ModelBuilders.IReelResultModelBuilder>();
            builder.RegisterType<Fmc.Common.Model.ModelBuilders.SpinResultModelBuilder>().As<Fmc.Common.Model.ModelBuilders.ISpinResultModelBuilder>();

            // GamePresenter's scope is the tag for InScopeOf just below. Parts resolved within one
            // GamePresenter therefore share one game view.
            builder.RegisterType<GamePresenter>();
            // One view a game presenter's scope, for its game view and animation view contracts.
            builder.Register(c => c.CreateView<AceMachineGameView>())
                .As<IAceMachineGameView>()
                .As<IAceMachineAnimationView>()
                .InScopeOf(typeof(GamePresenter));
            builder.RegisterType<GameInteractor>().As<IGameInteractor>();

            builder.RegisterType<WinLineUpdateInteractor>().As<IWinLineUpdateInteractor>();
            builder.RegisterType<WinLineUpdatePresenter>();
            builder.RegisterType<WinLineResetPresenter>();

            // Loading uses two interactors: the common machine loading interactor and the ace one.
            builder.RegisterType<AceMachineLoadingPresenter>();
            builder.RegisterType<Fmc.Loading.Interactor.MachineLoadingInteractor>().As<Fmc.Loading.Interactor.IMachineLoadingInteractor>();
            builder.RegisterType<AceMachineLoadingInteractor>().As<IAceMachineLoadingInteractor>();

            builder.RegisterType<AceMachineReelsPresenter>();
            builder.RegisterType<AceMachineReelsAnimationPresenter>();
            builder.RegisterType<AceMachineReelsResultAnimationPresenter>();
            // The common reels interactor is registered under the ace contract, so the ace reel
            // presenters drive the shared reel logic.
            builder.RegisterType<Fmc.Reel.Interactor.MachineReelsInteractor>().As<IAceMachineReelsInteractor>();
            builder.RegisterType<AceMachineReelFactory>().As<IAceMachineReelFactory>();

            builder.RegisterType<AceMachineAnimationPresenter>();
            builder.RegisterType<AceMachineAnimationSpinPresenter>();
            builder.RegisterType<AceMachineAnimationResetPresenter>();
            builder.RegisterType<AceMachineAnimationInteractor>().As<IAceMachineAnimationInteractor>();

            // Error handling resolves the common MachineErrorInteractor through the ace contract.
            // It also takes the network error presenter from the Viper extensions.
            builder.RegisterType<AceMachineErrorPresenter>();
            builder.RegisterType<AceMachineGenericErrorPresenter>();
            builder.RegisterType<BRITEVEX.Viper.Extensions.ErrorHandling.NetworkErrorPresenter>();
            builder.RegisterType<Fmc.ErrorHandling.MachineErrorInteractor>().As<IAceMachineErrorInteractor>();
            // CreateView builds a new popup on each resolve, unlike the game view, which is shared
            // within a GamePresenter scope.
            builder.Register(c => c.CreateView<ConnectionLostPopup>()).As<IConnectionLostPopup>();
            builder.Register(c => c.CreateView<GenericPopup>()).As<IGenericPopup>();

            builder.RegisterType<AceMachineInfoScreenPresenter>();
            // Each resolve creates a new info screen view. AceMachineBootstrapper registers this
            // type as ExternallyOwned, so the presenter that shows it must release it.
            builder.Register(c => c.CreateView<AceMachineInfoScreenView>()).As<IAceMachineInfoScreenView>();
            builder.RegisterType<Fmc.InfoScreen.Interactor.InfoScreenInteractor>().As<IAceMachineInfoScreenInteractor>();

            builder.RegisterType<AceMachineWinningScreenPresenter>();
            // The winning screen view is made per resolve. Its big and small item views are
            // registered in the parent container.
            builder.Register(c => c.CreateView<AceMachineWinningScreenView>()).As<IAceMachineWinningScreenView>();
            builder.RegisterType<AceMachineWinningScreenInteractor>().As<IAceMachineWinningScreenInteractor>();

            // This presenter, view and interactor show the archived album notice. The interactor
            // reads the album name from the context registered above.
            builder.RegisterType<AceMachineAlbumIndicationPresenter>();
            builder.Register(c => c.CreateView<AceMachineAlbumIndicationView>()).As<IAceMachineAlbumIndicationView>();
            builder.RegisterType<AceMachineAlbumIndicationInteractor>().As<IAceMachineAlbumIndicationInteractor>();
        }
    }
}
