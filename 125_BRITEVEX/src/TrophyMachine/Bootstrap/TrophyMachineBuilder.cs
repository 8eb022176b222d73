/*
 * Creates a separate presentation each time a trophy machine is opened. Build stores the given
 * context and hands the parent lifetime scope and the thread environment's task scheduler to a new
 * PresentationBuilder. It also passes MachineConfiguration as the registration callback and builds
 * with TrophyMachineRootPresenter as the root. MachineConfiguration registers that presentation's
 * context, storages, services, model builders, interactors, presenters and views. The context
 * travels through a field, so the callback depends on Build having stored it, and each Build call
 * overwrites the previous context.
 */
using Autofac;
using SF.Common.Time;
using SF.Common.UI;
using SF.Common.View;
using Monosyne.Threading;
using SF.Common.View.Sprite;
using BRITEVEX.FeatureMachineCommon.Api;
using BRITEVEX.FeatureMachineCommon.Bootstrap.Factories;
using BRITEVEX.FeatureMachineCommon.Common.Interactor;
using BRITEVEX.FeatureMachineCommon.Common.Model.ModelBuilders;
using BRITEVEX.FeatureMachineCommon.Common.Service.Services;
using BRITEVEX.FeatureMachineCommon.Common.Storage;
using BRITEVEX.FeatureMachineCommon.Game.Interactor;
using BRITEVEX.FeatureMachineCommon.InfoScreen.Interactor;
using BRITEVEX.FeatureMachineCommon.Loading.Interactor;
using BRITEVEX.FeatureMachineCommon.Reel.Interactor;
using BRITEVEX.FeatureMachineCommon.Reel.View;
using BRITEVEX.FeatureMachineCommon.WinningScreen.Interactor;
using BRITEVEX.FeatureMachineCommon.ErrorHandling;
using BRITEVEX.TrophyMachine.Common.Interactor;
using BRITEVEX.TrophyMachine.Common.Service;
using BRITEVEX.TrophyMachine.Game.Interactor;
using BRITEVEX.TrophyMachine.Game.Presenter;
using BRITEVEX.TrophyMachine.InfoScreen.Presenter;
using BRITEVEX.TrophyMachine.InfoScreen.View;
using BRITEVEX.TrophyMachine.Loading.Presenter;
using BRITEVEX.TrophyMachine.Reel.Presenter;
using BRITEVEX.TrophyMachine.Reel.View;
using BRITEVEX.TrophyMachine.Reel.View.Factory;
using BRITEVEX.TrophyMachine.Root.Presenter;
using BRITEVEX.TrophyMachine.WinningScreen.Presenter;
using BRITEVEX.TrophyMachine.WinningScreen.View;
using BRITEVEX.TrophyMachine.ErrorHandling;
using System.Threading.Tasks;
using SF.Common.Model;
using SF.Common.UI.Factory;
using BRITEVEX.FeatureMachineCommon.Common.Storage.Session;
using BRITEVEX.FeatureMachineCommon.ErrorHandling.Presenter;
using BRITEVEX.TrophyMachine.Game.View;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.CommonViews.Popups;

namespace BRITEVEX.TrophyMachine.Bootstrap
{
    internal class TrophyMachineBuilder : ITrophyMachineBuilder
    {
        /// <summary>
        /// Handed unchanged to every PresentationBuilder this instance creates.
        /// </summary>
        private readonly ILifetimeScope _parentLifetimeScope;
        /// <summary>
        /// Read once at construction, so every presentation built by this instance uses the same
        /// scheduler.
        /// </summary>
        private readonly TaskScheduler _scheduler;
        /// <summary>
        /// Null until Build runs; MachineConfiguration dereferences it for ViewContext and would
        /// throw a NullReferenceException if invoked before Build.
        /// </summary>
        private IMachineViewContext _context;

        public TrophyMachineBuilder(
            ILifetimeScope parentLifetimeScope,
            IThreadEnvironment threadEnvironment)
        {
            _parentLifetimeScope = parentLifetimeScope;
            _scheduler = threadEnvironment.TaskScheduler;
        }

        public PresentationRoot Build(IMachineViewContext context)
        {
            _context = context;

            return new PresentationBuilder(_parentLifetimeScope, _scheduler)
                .SetConfiguration(MachineConfiguration)
                .Build<TrophyMachineRootPresenter>();
        }

        private void MachineConfiguration(ContainerBuilder builder)
        {
            // The caller's objects are registered as-is, and ExternallyOwned keeps the container
            // from disposing them, so ownership stays with the caller.
            builder.RegisterInstance(_context).As<IMachineViewContext>().ExternallyOwned();
            builder.RegisterInstance(_context.ViewContext).As<IViewContext>().ExternallyOwned();
            builder.RegisterType<Overlay>().As<IOverlay>();
            builder.RegisterType<DelayWrapper>().As<IDelayWrapper>();

            builder.RegisterType<SpriteFrameSheetFactory>().As<ISpriteFrameSheetFactory>();
            builder.RegisterType<DynamicTextSelectorFactory>().As<IDynamicTextSelectorFactory>();

            builder.RegisterType<MachineDynamicAssetsLoader>().As<IMachineDynamicAssetsLoader>();
            builder.RegisterType<MachineStateManager>().As<IMachineStateManager>();
            // One instance is served under both the read-only and the mutable interface, so writes
            // made through the mutable side are visible to readers. Without SingleInstance, each
            // consumer would get its own empty storage.
            builder.RegisterType<DynamicAssetsStorage>().As<IDynamicAssetsStorage>().As<IDynamicAssetsStorageMutable>().SingleInstance();
            // Same shared read-only/mutable pairing as the dynamic assets storage, for game state.
            builder.RegisterType<GameStateStorage>().As<IGameStateStorage>().As<IGameStateStorageMutable>().SingleInstance();
            // The mutator is per dependency, but every instance writes to the single shared
            // storage registered above.
            builder.RegisterType<DynamicAssetsStorageMutator>().As<IDynamicAssetsStorageMutator>();
            builder.RegisterType<MachineService>().As<IMachineService>();
            builder.RegisterType<MachineDynamicAssetsService>().As<IMachineDynamicAssetsService>();
            // Both configurations are stateless after construction, so one instance each is
            // enough; the win-lines map is built once in its constructor.
            builder.RegisterType<TrophyMachineConfig>().As<IMachineConfig>().SingleInstance();
            builder.RegisterType<TrophyMachineWinLinesConfig>().As<IWinLinesConfig>().SingleInstance();
            // Same shared read-only/mutable pairing as the dynamic assets storage, for session
            // statistics.
            builder.RegisterType<SessionStatsStorage>().As<ISessionStatsStorage>().As<ISessionStatsStorageMutable>().SingleInstance();
            // Unlike the dynamic assets mutator, the session stats mutator is itself a single
            // instance.
            builder.RegisterType<SessionStatsStorageMutator>().As<ISessionStatsStorageMutator>().SingleInstance();
            builder.RegisterType<TrophyMachineAnalytics>().As<ITrophyMachineAnalytics>();

            // Presenters are registered as concrete types only, so they are resolved by class
            // rather than through an interface.
            builder.RegisterType<GamePresenter>();
            // All four interfaces are served by this one CreateView delegate, letting the game,
            // animation, pay-line and balance presenters each depend on a narrow interface of the
            // same game view type. InScopeOf with GamePresenter governs how the created view is
            // shared.
            builder.Register(c =>c.CreateView<TrophyMachineGameView>())
                .As<ITrophyMachineGameView>()
                .As<ITrophyMachineAnimationView>()
                .As<ITrophyMachinePayLinesAnimationView>()
                .As<ITrophyMachineBalanceView>()
                .InScopeOf(typeof(GamePresenter));

            builder.RegisterType<TrophyMachineBalancePresenter>();
            builder.RegisterType<GameInteractor>().As<IGameInteractor>();

            builder.RegisterType<WinLineUpdateInteractor>().As<IWinLineUpdateInteractor>();
            builder.RegisterType<WinLineUpdatePresenter>();
            builder.RegisterType<WinLineResetPresenter>();

            // Unlike the other interactors, this one is registered only under its concrete type,
            // so consumers must ask for the class itself.
            builder.RegisterType<TrophyMachineMultiplierFlowInteractor>();
            builder.RegisterType<TrophyMachineMultiplierFlowPresenter>();

            builder.RegisterType<TrophyMachineLoadingPresenter>();
            builder.RegisterType<MachineLoadingInteractor>().As<IMachineLoadingInteractor>();

            builder.RegisterType<GameStateModelBuilder>().As<IGameStateModelBuilder>();
            builder.RegisterType<MachineModelBuilder>().As<IMachineModelBuilder>();
            builder.RegisterType<ReelModelBuilder>().As<IReelModelBuilder>();
            builder.RegisterType<UserModelBuilder>().As<IUserModelBuilder>();
            builder.RegisterType<PrizeModelBuilder>().As<IPrizeModelBuilder>();
            builder.RegisterType<ReelResultModelBuilder>().As<IReelResultModelBuilder>();
            builder.RegisterType<SpinResultModelBuilder>().As<ISpinResultModelBuilder>();
            // The model builders form the chain that turns machine data into models, each behind
            // its own interface so it can be swapped.
            builder.RegisterType<WinLinesesModelBuilder>().As<IWinLinesModelBuilder>();

            builder.RegisterType<TrophyMachineReelsPresenter>();
            builder.RegisterType<TrophyMachineReelsAnimationPresenter>();
            builder.RegisterType<TrophyMachineReelsResultAnimationPresenter>();
            builder.RegisterType<MachineReelsInteractor>().As<IMachineReelsInteractor>();
            builder.RegisterType<TrophyMachineReelFactory>().As<ITrophyMachineReelFactory>();
            builder.RegisterType<MachineReelEngine>().As<IMachineReelEngine>();

            builder.RegisterType<TrophyMachineAnimationPresenter>();
            builder.RegisterType<TrophyMachineAnimationSpinPresenter>();
            builder.RegisterType<TrophyMachinePayLinePresenter>();
            builder.RegisterType<PayLineInteractor>().As<IPayLineInteractor>();
            builder.RegisterType<MachineAnimationInteractor>().As<IMachineAnimationInteractor>();

            builder.RegisterType<TrophyMachineErrorPresenter>();
            builder.RegisterType<TrophyMachineGenericErrorPresenter>();
            // Fully qualified so that this registers the shared Viper NetworkErrorPresenter rather
            // than any trophy-specific type.
            builder.RegisterType<BRITEVEX.Viper.Extensions.ErrorHandling.NetworkErrorPresenter>();

            builder.RegisterType<MachineErrorInteractor>().As<IMachineErrorInteractor>();
            // Popups have no scoping modifier, so each resolution runs CreateView again and yields
            // a new popup.
            builder.Register(c=>c.CreateView<ConnectionLostPopup>()).As<IConnectionLostPopup>();
            builder.Register(c=>c.CreateView<GenericPopup>()).As<IGenericPopup>();

            builder.RegisterType<TrophyMachineInfoScreenPresenter>();
            // The info screen view is exposed only through its own interface, with the default
            // per-resolution lifetime.
            builder.Register(c => c.CreateView<TrophyMachineInfoScreenView>())
                .As<ITrophyMachineInfoScreenView>();
            builder.RegisterType<InfoScreenInteractor>().As<IInfoScreenInteractor>();

            builder.RegisterType<TrophyMachineWinningScreenPresenter>();
            builder.Register(c => c.CreateView<TrophyMachineWinningScreenView>())
                .As<ITrophyMachineWinningScreenView>();
            builder.RegisterType<MachineWinningScreenInteractor>().As<IMachineWinningScreenInteractor>();
            // The winning-screen items appearance presenter is registered last; like the other
            // presenters it is resolved by concrete type.
            builder.RegisterType<TrophyMachineWinningScreenItemsAppearanceAnimationPresenter>();
        }
    }
}
