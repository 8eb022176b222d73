/*
 * Each call to Build registers one game's presenters, interactors, views and stores in a fresh
 * container under the parent scope, then resolves PuzzleGameRootPresenter as its root. The context
 * passed to Build is the only per-game input: it is registered both as itself and through its view
 * context, and it picks the skin builder whose registrations run last. Registration order matters
 * wherever a service has more than one registration or a skin overrides a default.
 */
using System.Threading.Tasks;
using Autofac;
using Monosyne.Threading;
using SF.Common.UI;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.PuzzleCardGame.API;
using BRITEVEX.PuzzleCardGame.Bootstrap.SkinBuilder;
using BRITEVEX.PuzzleCardGame.Game.Completion.Interactor;
using BRITEVEX.PuzzleCardGame.Game.Completion.Presenter;
using BRITEVEX.PuzzleCardGame.Game.Completion.View;
using BRITEVEX.PuzzleCardGame.Game.ErrorHandling.Presenter;
using BRITEVEX.PuzzleCardGame.Game.Loading.Interactor;
using BRITEVEX.PuzzleCardGame.Game.Loading.Presenter;
using BRITEVEX.PuzzleCardGame.Game.Minigame.Interactor;
using BRITEVEX.PuzzleCardGame.Game.Minigame.Presenter;
using BRITEVEX.PuzzleCardGame.Game.Minigame.Storage;
using BRITEVEX.PuzzleCardGame.Game.Minigame.View;
using BRITEVEX.PuzzleCardGame.Game.OutOfPicks.Interactor;
using BRITEVEX.PuzzleCardGame.Game.OutOfPicks.Presenter;
using BRITEVEX.PuzzleCardGame.Game.OutOfPicks.Service;
using BRITEVEX.PuzzleCardGame.Game.OutOfPicks.Storage;
using BRITEVEX.PuzzleCardGame.Game.OutOfPicks.View;
using BRITEVEX.PuzzleCardGame.Game.Root.Controller;
using BRITEVEX.PuzzleCardGame.Game.Root.Presenter;
using SF.Common.Time;
using SF.Common.View;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.GemsBalance.Presenter;
using BRITEVEX.Viper.Extensions.GemsBalance.View;

namespace BRITEVEX.PuzzleCardGame.Bootstrap
{
    /// <summary>
    /// Builds one game's presentation (PuzzleGameRootPresenter) in its own container below the feature's scope, as
    /// HeroWidgetBuilder builds a widget's: the game's context and view context, the loading of its assets, the round's
    /// storage and interactors, the minigame screen and its round's states (intro, picks, shuffle, the out-of-picks offer
    /// and its extra picks' payment, complete, reward), the error popup, and the skin of the context's game type.
    /// </summary>
    internal class PuzzleCardGameBuilder : IPuzzleCardGameBuilder
    {
        /// <summary>
        /// Passed as the parent to each PresentationBuilder that Build makes.
        /// </summary>
        private readonly ILifetimeScope _parentScope;
        private readonly TaskScheduler _scheduler;
        private readonly ISkinBuilderFactory _skinBuilderFactory;

        public PuzzleCardGameBuilder(ILifetimeScope parentScope, IThreadEnvironment threadEnvironment,
            ISkinBuilderFactory skinBuilderFactory)
        {
            _parentScope = parentScope;
            // The thread environment's task scheduler is read once here and reused for every game
            // built.
            _scheduler = threadEnvironment.TaskScheduler;
            _skinBuilderFactory = skinBuilderFactory;
        }

        public PresentationRoot Build(IPuzzleGameContext context)
        {
            // A new PresentationBuilder on each call, so each game gets its own registrations and
            // its own single instances; the lambda captures this call's context.
            return new PresentationBuilder(_parentScope, _scheduler)
                .SetConfiguration(b => Configuration(b, context))
                .Build<PuzzleGameRootPresenter>();
        }

        private void Configuration(ContainerBuilder builder, IPuzzleGameContext context)
        {
            // ExternallyOwned: the game's container does not dispose the context or its view
            // context when it is disposed, so the caller keeps them.
            builder.RegisterInstance(context).As<IPuzzleGameContext>().ExternallyOwned();
            builder.RegisterInstance(context.ViewContext).As<IViewContext>().ExternallyOwned();
            // SF.Common.View's Overlay, fully qualified. A new one is made on each resolve, as
            // with every registration here that sets no lifetime.
            builder.RegisterType<SF.Common.View.Overlay>().As<SF.Common.View.IOverlay>();

            builder.RegisterType<PuzzleGameRootPresenter>();
            builder.RegisterType<PuzzleGameLoadingPresenter>();
            builder.RegisterType<PuzzleGameLoadingInteractor>().As<IPuzzleGameLoadingInteractor>();
            // Two implementations of IPuzzleGameAssetsLoader: a plain resolve of the interface
            // gets the last one, PuzzleGameExtraAssetsLoader, and an IEnumerable of it gets both
            // in this order.
            builder.RegisterType<PuzzleMinigameAssetsLoader>().As<IPuzzleGameAssetsLoader>();
            builder.RegisterType<PuzzleGameExtraAssetsLoader>().As<IPuzzleGameAssetsLoader>();
            // SingleInstance with two interfaces: loaders write through the Mutable interface to
            // the same object that readers see, one per built game.
            builder.RegisterType<PuzzleMinigameAssetsStorage>().As<IPuzzleMinigameAssetsStorage>()
                .As<IPuzzleMinigameAssetsStorageMutable>().SingleInstance();
            builder.RegisterType<PuzzleExtraAssetsStorage>().As<IPuzzleExtraAssetsStorage>()
                .As<IPuzzleExtraAssetsStorageMutable>().SingleInstance();

            // One round storage per game, shared in the same way between its read interface and
            // its Mutable interface.
            builder.RegisterType<PuzzleMinigameStorage>().As<IPuzzleMinigameStorage>().As<IPuzzleMinigameStorageMutable>()
                .SingleInstance();
            builder.RegisterType<PuzzleMinigameInteractor>().As<IPuzzleMinigameInteractor>();
            builder.RegisterType<PuzzleMinigameDataBuilder>().As<IPuzzleMinigameDataBuilder>();
            builder.RegisterType<PuzzleGameItemBuilder>().As<IPuzzleGameItemBuilder>();
            builder.RegisterType<PuzzleMinigameAssetsProvider>().As<IPuzzleMinigameAssetsProvider>();

            builder.RegisterType<PuzzleMinigamePresenter>();
            builder.RegisterType<PuzzleMinigameViewProvider>().As<IPuzzleMinigameViewProvider>();
            builder.RegisterType<PuzzleCoinsBindingFactory>().As<IPuzzleCoinsBindingFactory>();

            builder.RegisterType<PuzzleMinigameFSM>();
            builder.RegisterType<PuzzleMinigameIntroPresenter>();
            builder.RegisterType<PuzzleMinigameIntroInteractor>().As<IPuzzleMinigameIntroInteractor>();
            builder.RegisterType<PuzzleMinigamePicksPresenter>();
            builder.RegisterType<PuzzleMinigameItemsInteractor>().As<IPuzzleMinigameItemsInteractor>();
            builder.RegisterType<PuzzleMinigamePicksInteractor>().As<IPuzzleMinigamePicksInteractor>();
            builder.RegisterType<PuzzleMinigamePickInteractor>().As<IPuzzleMinigamePickInteractor>();
            builder.RegisterType<PuzzleMinigameShufflePresenter>();
            builder.RegisterType<PuzzleMinigameShuffleInteractor>().As<IPuzzleMinigameShuffleInteractor>();

            builder.RegisterType<PuzzleGameOutOfPicksPresenter>();
            builder.RegisterType<PuzzleGameOutOfPicksInteractor>().As<IPuzzleGameOutOfPicksInteractor>();
            builder.RegisterType<PuzzleCardGameExtraPicksService>().As<IPuzzleCardGameExtraPicksService>();
            builder.RegisterType<GemsOfferService>().As<IGemsOfferService>();
            builder.RegisterType<PuzzleGameOutOfPicksViewProvider>().As<IPuzzleGameOutOfPicksViewProvider>();
            // The out-of-picks view is whatever the view provider reports as current at resolve
            // time, not a newly made object.
            builder.Register(c => c.Resolve<IPuzzleGameOutOfPicksViewProvider>().GetCurrentView()).As<IPuzzleGameOutOfPicksView>()
                .InScopeOf(typeof(PuzzleGameOutOfPicksPresenter));
            // The bubble view is the out-of-picks view itself; if that view does not implement
            // IExtraInfoBubbleView, the cast throws InvalidCastException on resolve.
            builder.Register(c => (IExtraInfoBubbleView)c.Resolve<IPuzzleGameOutOfPicksView>()).As<IExtraInfoBubbleView>();
            builder.RegisterType<PuzzleGameOutOfPicksRoundsLeftPresenter>();
            builder.RegisterType<PuzzleGameOutOfPicksRoundsLeftInteractor>().As<IPuzzleGameOutOfPicksRoundsLeftInteractor>();
            builder.RegisterType<ExtraInfoBubblePresenter>();
            builder.RegisterType<PuzzleGameExtraAssetsInteractor>().As<IPuzzleGameExtraAssetsInteractor>();
            builder.RegisterType<PuzzleCardGameRootController>();
            builder.RegisterType<GemsBalancePresenter>();
            // Every resolve of IGemsBalanceView makes a new view and adds it under the
            // out-of-picks view's GemsIndicatorHolder. The cast needs the current out-of-picks
            // view to be a PuzzleGameOutOfPicksView, or it throws InvalidCastException.
            builder.Register(c =>
            {
                // The gems balance the offer shows (where gems are on sale) in its view's gems indicator holder.
                var gemsBalanceView = c.Resolve<UIFactory>().CreateAndInitialize<GemsBalanceView>();
                ((PuzzleGameOutOfPicksView)c.Resolve<IPuzzleGameOutOfPicksView>()).GemsIndicatorHolder.AddChild(gemsBalanceView);
                // The view is returned already placed in the scene tree; the registration is
                // ExternallyOwned, so the container never disposes it.
                return gemsBalanceView;
            }).As<IGemsBalanceView>().ExternallyOwned();
            builder.RegisterType<ScheduledOverlay>().As<IScheduledOverlay>();
            builder.RegisterType<DelayWrapper>().As<IDelayWrapper>();

            builder.RegisterType<PuzzleMinigameCompletePresenter>();
            builder.RegisterType<PuzzleMinigameCompleteInteractor>().As<IPuzzleMinigameCompleteInteractor>();
            builder.RegisterType<PuzzleGameRewardPresenter>();
            builder.RegisterType<PuzzleGameRewardInteractor>().As<IPuzzleGameRewardInteractor>();
            builder.RegisterType<PuzzleGameRewardViewProvider>().As<IPuzzleGameRewardViewProvider>();

            builder.RegisterType<PuzzleGameErrorPresenter>();
            // Each resolve creates a new GenericErrorPopup view through CreateView.
            builder.Register(c => c.CreateView<GenericErrorPopup>()).As<IGenericErrorPopup>();

            // Runs last, after every default above; under Autofac's rule that the last
            // registration wins, the skin chosen for the context can replace any of these services
            // with its own.
            _skinBuilderFactory.GetSkinBuilder(context).Register(builder, context);
        }
    }
}
