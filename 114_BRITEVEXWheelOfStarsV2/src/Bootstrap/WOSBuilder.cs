/*
 * Builds the dependency container for the Wheel of Stars presentation and starts it with
 * WOSRootPresenter as the root, which yields a bool result. Build first stores the caller's
 * context and then hands WOSConfiguration to a PresentationBuilder as its configuration callback.
 * WOSConfiguration reads that stored context, so it depends on Build having set it first. The
 * storages, statistics and event aggregator are registered as single instances, so every component
 * that resolves them sees the same state. Views are created through factory lambdas and tied to
 * the scope of the presenter that drives them.
 */
using Autofac;
using Monosyne.Threading;
using SF.Common.Time;
using SF.Common.UI;
using SF.Common.View;
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Bootstrap;
using BRITEVEX.WheelOfStarsV2.API;
using BRITEVEX.WheelOfStarsV2.API.Context;
using BRITEVEX.WheelOfStarsV2.BackgroundSound.Presenter;
using BRITEVEX.WheelOfStarsV2.BackgroundSound.View;
using BRITEVEX.WheelOfStarsV2.Common.Analytics;
using BRITEVEX.WheelOfStarsV2.Common.Analytics.Command;
using BRITEVEX.WheelOfStarsV2.Common.Config;
using BRITEVEX.WheelOfStarsV2.Common.Interactor;
using BRITEVEX.WheelOfStarsV2.Common.Model.ModelBuilders;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Common.Storage;
using BRITEVEX.WheelOfStarsV2.Common.Model.Comparer;
using BRITEVEX.WheelOfStarsV2.Loading.Interactor;
using BRITEVEX.WheelOfStarsV2.Loading.Presenter;
using BRITEVEX.WheelOfStarsV2.Wheels.Loading.Interactor;
using BRITEVEX.WheelOfStarsV2.Recovery.Interactor;
using BRITEVEX.WheelOfStarsV2.Recovery.Presenter;
using BRITEVEX.WheelOfStarsV2.Recovery.View;
using BRITEVEX.WheelOfStarsV2.Root.Interactor;
using BRITEVEX.WheelOfStarsV2.Root.Presenter;
using BRITEVEX.WheelOfStarsV2.Root.View;
using BRITEVEX.WheelOfStarsV2.Wheels.Common.Interactor;
using BRITEVEX.WheelOfStarsV2.Wheels.Common.Presenter;
using BRITEVEX.WheelOfStarsV2.Wheels.Common.View;
using BRITEVEX.WheelOfStarsV2.Wheels.Inner.Animation;
using BRITEVEX.WheelOfStarsV2.Wheels.Inner.Component;
using BRITEVEX.WheelOfStarsV2.Wheels.Inner.Interactor;
using BRITEVEX.WheelOfStarsV2.Wheels.Inner.View;
using BRITEVEX.WheelOfStarsV2.Wheels.Outer.Animation;
using BRITEVEX.WheelOfStarsV2.Wheels.Outer.Component;
using BRITEVEX.WheelOfStarsV2.Wheels.Outer.Interactor;
using BRITEVEX.WheelOfStarsV2.Wheels.Outer.View;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Info.Analytics;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Info.Component;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Info.Interactor;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.IntroScreen.Interactor;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.IntroScreen.Presenter;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.IntroScreen.View;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.InnerCircleScreen.Interactor;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.InnerCircleScreen.Presenter;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.InnerCircleScreen.View;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Interactor;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Presenter;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Presenter.BottomPanel;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Presenter.Sound;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Presenter.Tooltips;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Tutorial.Interactor;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Tutorial.Presenter;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Tutorial.View;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.View;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.TitleScreen.Interactor;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.TitleScreen.Presenter;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.TitleScreen.View;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Event;
using BRITEVEX.WheelOfStarsV2.WinningScreen.Commands;
using BRITEVEX.WheelOfStarsV2.WinningScreen.Interactor;
using BRITEVEX.WheelOfStarsV2.WinningScreen.Presenter;
using BRITEVEX.WheelOfStarsV2.WinningScreen.View;

namespace BRITEVEX.WheelOfStarsV2.Bootstrap {

    /// <summary>
    /// Implements IWOSBuilder. Each Build call reuses the same parent scope and scheduler but
    /// replaces the stored context.
    /// </summary>
    internal class WOSBuilder : IWOSBuilder {
        private readonly ILifetimeScope     _parentLifetimeScope;
        private readonly TaskScheduler      _scheduler;
        /// <summary>
        /// Not readonly: Build assigns it on every call, and WOSConfiguration registers whatever
        /// value it holds when the callback runs.
        /// </summary>
        private          IWOSContext        _context;

        /// <summary>
        /// Only the TaskScheduler is kept from the thread environment; the rest of that object is
        /// not used after construction.
        /// </summary>
        public WOSBuilder(ILifetimeScope parentLifetimeScope, IThreadEnvironment threadEnvironment) {
            _parentLifetimeScope = parentLifetimeScope;
            _scheduler           = threadEnvironment.TaskScheduler;
        }

        /// <summary>
        /// The context has to be assigned before the builder is created, because WOSConfiguration
        /// registers _context and _context.ViewContext as instances; a null context would make the
        /// ViewContext access throw.
        /// </summary>
        public PresentationRootWithResult<bool> Build(IWOSContext context) {
            _context = context;
            return new PresentationBuilder(_parentLifetimeScope, _scheduler)
                .SetConfiguration(WOSConfiguration)
                .BuildWithResult<WOSRootPresenter, bool>();
        }

        /// <summary>
        /// Container configuration callback. Types registered without As are resolvable only by
        /// their concrete type, which is how presenters are registered here. Types without a
        /// lifetime modifier get Autofac's default and produce a new instance on each resolve.
        /// </summary>
        private void WOSConfiguration(ContainerBuilder builder) {
            // ExternallyOwned stops Autofac from disposing the context when the container or scope
            // ends, because the caller owns it.
            builder.RegisterInstance(_context)
                    .As<IWOSContext>()
                    .ExternallyOwned();

            // The view context is taken from the feature context, and it is not disposed by the
            // container either.
            builder.RegisterInstance(_context.ViewContext)
                    .As<IViewContext>()
                    .ExternallyOwned();

            builder.RegisterType<Overlay>()
                    .As<IOverlay>();

            builder.RegisterType<DelayWrapper>()
                    .As<IDelayWrapper>();

            builder.RegisterType<WOSRootPresenter>();
            builder.RegisterType<WOSSkuHandler>().As<IWOSSkuHandler>();
            
            builder.RegisterType<WOSBackgroundSoundPresenter>();
            // Views are built by ViewUtilities.CreateView with the resolving context, not by
            // constructor injection. InScopeOf with the presenter type ties each view to that
            // presenter's scope.
            builder.Register((c) => 
                ViewUtilities.CreateView<WOSBackgroundSoundNode>(c))
                .As<IWOSBackgroundSoundNode>()
                .InScopeOf(typeof(WOSBackgroundSoundPresenter));
           
            builder.RegisterType<WOSTitleScreenPresenter>();
            builder.Register((c) => 
                ViewUtilities.CreateView<WOSTitleScreenView>(c))
                .As<IWOSTitleScreenView>()
                .InScopeOf(typeof(WOSTitleScreenPresenter));
            builder.RegisterType<WOSTitleScreenInteractor>().As<IWOSTitleScreenInteractor>();

            builder.RegisterType<IntroScreenPresenter>();
            builder.Register((c) => 
                ViewUtilities.CreateView<IntroScreenView>(c))
                .As<IIntroScreenView>()
                .InScopeOf(typeof(IntroScreenPresenter));
            builder.RegisterType<IntroScreenInteractor>().As<IIntroScreenInteractor>();
           
            builder.RegisterType<CardsSelectionScreenPresenter>();
            // A single registration exposes the screen view under four interfaces, so the main
            // screen, bottom panel, tooltips and info-button code all share whatever instance
            // InScopeOf gives within the presenter's scope.
            builder.Register((c) =>
                    ViewUtilities.CreateView<CardsSelectionScreenView>(c))
                .As<ICardsSelectionSceenView>()
                .As<ICardsSelectionScreenBottomPanelView>()
                .As<ICardsSelectionScreenTooltipsView>()
                .As<ICardsSelectionInfoButtonView>()
                .InScopeOf(typeof(CardsSelectionScreenPresenter));
            
            builder.RegisterType<CardsSelectionInteractor>().As<ICardsSelectionInteractor>();
            builder.RegisterType<CardsViewDataFactory>().As<ICardsViewDataFactory>();
            // A single instance for the whole container lets publishers and subscribers on
            // different screens reach the same aggregator. A per-resolve instance would split
            // them.
            builder.RegisterType<CardSelectionEventAggregator>().As<ICardSelectionEventAggregator>().SingleInstance();
            // Scoped like the cards selection view, so the sound selector lives as long as that
            // presenter's scope and is shared within it.
            builder.RegisterType<CardsSelectionSoundSelector>()
                .As<ICardsSelectionSoundSelector>()
                .InScopeOf(typeof(CardsSelectionScreenPresenter));
            
            builder.RegisterType<BottomPanelPresenter>();
            builder.RegisterType<BottomPanelInteractor>().As<IBottomPanelInteractor>();
            
            builder.RegisterType<TooltipsPresenter>();
            builder.RegisterType<TooltipsInteractor>().As<ITooltipsInteractor>();

            builder.RegisterType<WOSWinningScreenPresenter>();
            builder.RegisterType<WOSWinningScreenCollectCoinsPresenter>();
            builder.RegisterType<CreateGameIconCommand>().As<ICreateGameIconCommand>();
            builder.RegisterType<OpenMachineCommand>().As<IOpenMachineCommand>();
            
            builder.Register((c) => 
                ViewUtilities.CreateView<WOSWinningSceenView>(c))
                .As<IWOSWinningScreenView>()
                .InScopeOf(typeof(WOSWinningScreenPresenter));
            
            builder.RegisterType<WOSWinningScreenInteractor>().As<IWOSWinningScreenInteractor>();
            
            // One instance serves both the mutator and the read-only interface, so a reward
            // written through IFinalRewardStorageMutator is visible to readers of
            // IFinalRewardStorage.
            builder.RegisterType<FinalRewardStorageMutator>()
                .As<IFinalRewardStorageMutator>()
                .As<IFinalRewardStorage>()
                .SingleInstance();

            builder.RegisterType<WOSLoadingPresenter>();
            builder.RegisterType<WOSLoadingInteractor>().As<IWOSLoadingInteractor>();
            builder.RegisterType<WOSConfigProvider>().As<IWOSConfigProvider>();
           
            // Adds the shared error-handling registrations to this container. Under Autofac, if
            // several registrations exist for one service, the last one becomes the default, so
            // the order relative to other registrations matters for any service registered twice.
            ErrorHandlingConfiguration.ConfigureBuilder(builder);
            
            builder.RegisterType<GameStateModelBuilder>().As<IGameStateModelBuilder>();
            builder.RegisterType<CardsModelBuilder>().As<ICardsModelBuilder>();
            builder.RegisterType<BalanceModelBuilder>().As<IBalanceModelBuilder>();
            builder.RegisterType<WheelsModelBuilder>().As<IWheelsModelBuilder>();
            builder.RegisterType<PriceModelBuilder>().As<IPriceModelBuilder>();
            builder.RegisterType<PriceTypeConverter>().As<IPriceTypeConverter>();
            builder.RegisterType<RewardModelBuilder>().As<IRewardModelBuilder>();
            builder.RegisterType<WedgesModelBuilder>().As<IWedgesModelBuilder>();
            builder.RegisterType<SpinResultModelBuilder>().As<ISpinResultModelBuilder>();
            
            // The read and mutable interfaces resolve to one shared instance. This is what lets
            // the state written by mutators be read by the presenters and interactors.
            builder.RegisterType<GameStateStorage>()
                                .As<IGameStateStorage>()
                                .As<IGameStateStorageMutable>()
                                .SingleInstance();
            
            // Same pattern as the game state storage: one shared wheel storage behind both its
            // read and mutable interfaces.
            builder.RegisterType<WheelStorage>()
                                .As<IWheelStorage>()
                                .As<IWheelStorageMutable>()
                                .SingleInstance();

            builder.RegisterType<WOSWheelPresenter>();
            builder.RegisterType<WOSWheelLoadingPresenter>();
            
            builder.RegisterType<WosOuterWheelComponent>().As<IWosOuterWheelComponent>();
            builder.RegisterType<WOSInnerWheelComponent>().As<IWOSInnerWheelComponent>();
            
            builder.RegisterType<WOSWheelInteractor>().As<IWOSWheelInteractor>();
            builder.RegisterType<WOSWheelLoadingInteractor>().As<IWOSWheelLoadingInteractor>();
            builder.RegisterType<WOSInnerWheelInteractor>().As<IWOSInnerWheelInteractor>();
            builder.RegisterType<WOSOuterWheelInteractor>().As<IWOSOuterWheelInteractor>();

            // The wheel view serves the outer, inner, general and outer-spin interfaces from one
            // registration, all scoped to WOSWheelPresenter.
            builder.Register((c) =>
                    ViewUtilities.CreateView<WOSWheelView>(c))
                .As<IWOSOuterWheelView>()
                .As<IWOSInnerWheelView>()
                .As<IWOSWheelView>()
                .As<IWosOuterWheelSpinView>()
                .InScopeOf(typeof(WOSWheelPresenter));
            
            // The inner-wheel intermediary view is also bound to the WOSWheelPresenter scope
            // rather than to a presenter of its own.
            builder.Register((c) =>
                    ViewUtilities.CreateView<WOSInnerWheelIntermediaryObject>(c))
                .As<IWOSInnerWheelIntermediaryObjectView>()
                .InScopeOf(typeof(WOSWheelPresenter));

            // The mutator itself has no lifetime modifier, so each resolve creates a new one. Its
            // state stays consistent only because it writes into the single-instance storages
            // registered above.
            builder.RegisterType<GameStateStorageMutator>()
                .As<IGameStateStorageMutator>()
                .As<IWheelStorageMutator>();

            builder.RegisterType<WosOuterWheelSpinAnimation>().As<IWosOuterWheelSpinAnimation>();
            builder.RegisterType<WosInnerWheelAnimator>().As<IWosInnerWheelAnimator>();
            
            builder.RegisterType<RecoveryPopupPresenter>();
            builder.RegisterType<RecoveryInteractor>().As<IRecoveryInteractor>();
            builder.RegisterType<RecoveryGameFlowPresenter>();
            builder.RegisterType<RecoveryGameFlowInteractor>().As<IRecoveryGameFlowInteractor>();
            builder.RegisterType<NormalGameFlowPresenter>();

            // The recovery popup view is scoped to RecoveryPopupPresenter. The recovery and normal
            // game flow presenters registered above get no view registration here.
            builder.Register(c => 
                ViewUtilities.CreateView<RecoveryPopupView>(c))
                .As<IRecoveryPopupView>()
                .InScopeOf(typeof(RecoveryPopupPresenter));

            // Any component that asks for IEqualityComparer<WedgeModel> receives WedgeComparer,
            // which decides when two wedge models count as equal.
            builder.RegisterType<WedgeComparer>()
                    .As<IEqualityComparer<WedgeModel>>();

            builder.RegisterType<WOSSendCollectedAnalyticsCommand>()
                .As<IWOSSendCollectedAnalyticsCommand>();

            builder.RegisterType<CardsSelectionInfoInteractor>()
                .As<ICardsSelectionInfoInteractor>();
            
            builder.RegisterType<CardsSelectionInfoAnalytics>()
                .As<ICardsSelectionInfoAnalytics>();
            
            builder.RegisterType<CardsSelectionInfoComponent>()
                .As<ICardsSelectionInfoComponent>();

            builder.RegisterType<InnerCircleScreenPresenter>();
            builder.Register(c => 
                    ViewUtilities.CreateView<InnerCircleScreenView>(c))
                .As<IInnerCircleScreenView>()
                .InScopeOf(typeof(InnerCircleScreenPresenter));
            builder.RegisterType<InnerCircleScreenInteractor>()
                .As<IInnerCircleScreenInteractor>();
            
            builder.RegisterType<TutorialPresenter>();
            builder.Register(c => 
                    ViewUtilities.CreateView<TutorialView>(c))
                .As<ITutorialView>()
                .InScopeOf(typeof(TutorialPresenter));
            builder.RegisterType<TutorialInteractor>()
                .As<ITutorialInteractor>();

            builder.RegisterType<WOSCollectedAnalytics>()
                .As<IWOSCollectedAnalytics>();
            
            // One statistics object is both collector and provider, so values recorded during play
            // are readable from the provider side within this container.
            builder.RegisterType<WOSStatistics>()
                .As<IWOSStatisticsCollector>()
                .As<IWOSStatisticsProvider>()
                .SingleInstance();
        }
    }

}
