/*
 * Builds a separate presentation for each opened board. Build stores its arguments in fields and
 * hands SetConfiguration to a PresentationBuilder made with the parent scope and the thread
 * environment's scheduler. The presentation is rooted at BingoBoardPresenter. SetConfiguration
 * registers the view context, auto-close flag, reward storage, presenters, interactors, views and
 * error screens for that one board. Because the callback reads the fields, it sees the values from
 * the latest Build call when it runs. Everything registered here lives in that board's container,
 * so disposing the returned root ends it and the next open starts fresh.
 */
using System.Threading.Tasks;
using Autofac;
using Monosyne.Threading;
using SF.Common.UI;
using BRITEVEX.SlotoCardsBingo.Bingo.Board.Context;
using BRITEVEX.SlotoCardsBingo.Bingo.Board.Presenter;
using BRITEVEX.SlotoCardsBingo.Bingo.Board.View;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.View;
using BRITEVEX.SlotoCardsBingo.Bingo.Completion.Interactor;
using BRITEVEX.SlotoCardsBingo.Bingo.Completion.Presenter;
using BRITEVEX.SlotoCardsBingo.Bingo.Completion.Storage;
using BRITEVEX.SlotoCardsBingo.Bingo.Completion.View;
using BRITEVEX.SlotoCardsBingo.Bingo.Expired.Interactor;
using BRITEVEX.SlotoCardsBingo.Bingo.Expired.Presenter;
using BRITEVEX.SlotoCardsBingo.Bingo.Welcome.Presenter;
using BRITEVEX.SlotoCardsBingo.ErrorHandling.Presenter;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsBingo.Bootstrap
{
    /// <summary>
    /// Builds the bingo board's presentation in the view context given: the board, its cards and background, the
    /// welcome, info and new-board steps, the completion with its reward screen, and the error screens; the
    /// reward loaded is kept for the board's presentation.
    /// </summary>
    public class SlotoCardsBingoBuilder : ISlotoCardsBingoBuilder
    {
        private readonly ILifetimeScope _parentScope;
        private readonly TaskScheduler _scheduler;
        /// <summary>
        /// Written by Build and read only by SetConfiguration; they carry Build's arguments into
        /// the configuration callback.
        /// </summary>
        private IViewContext _viewContext;
        private bool _allowAutoClose;

        public SlotoCardsBingoBuilder(ILifetimeScope parentScope, IThreadEnvironment threadEnvironment)
        {
            _parentScope = parentScope;
            // The scheduler is taken once from the thread environment and passed to every
            // PresentationBuilder this builder creates.
            _scheduler = threadEnvironment.TaskScheduler;
        }

        public PresentationRoot Build(IViewContext viewContext, bool allowAutoClose)
        {
            _viewContext = viewContext;
            _allowAutoClose = allowAutoClose;
            return new PresentationBuilder(_parentScope, _scheduler)
                .SetConfiguration(SetConfiguration)
                .Build<BingoBoardPresenter>();
        }

        private void SetConfiguration(ContainerBuilder builder)
        {
            // The view context belongs to the caller, so ExternallyOwned keeps the board's
            // container from disposing it when the board closes.
            builder.RegisterInstance(_viewContext).As<IViewContext>().ExternallyOwned();
            // Created per Build, so each board carries the auto-close flag it was opened with; the
            // event bus open passes true.
            builder.RegisterInstance(new BingoBoardContext(_allowAutoClose)).As<IBingoBoardContext>();
            builder.RegisterType<SF.Common.View.Overlay>().As<SF.Common.View.IOverlay>();
            // One reward storage per board's container is shared by everything resolving either
            // interface there. A board opened later gets its own empty storage.
            builder.RegisterType<BingoRewardStorage>().As<IBingoRewardStorage>().As<IBingoRewardStorageMutator>()
                .SingleInstance();

            builder.RegisterType<BingoBoardPresenter>();
            // One BingoBoardView serves four view interfaces. InScopeOf ties it to the
            // BingoBoardPresenter scope, so anything resolving these interfaces inside that scope
            // shares the single view.
            builder.Register(c => c.CreateView<BingoBoardView>()).As<IBingoView>().As<IBingoInfoView>()
                .As<IBingoCardsView>().As<IBingoCompletionView>().InScopeOf(typeof(BingoBoardPresenter));
            builder.RegisterType<BingoBoardBackgroundPresenter>();
            builder.RegisterType<BingoInfoPresenter>();
            builder.RegisterType<BingoCardsPresenter>();
            builder.RegisterType<BingoWelcomePresenter>();
            builder.RegisterType<BingoExpiredPresenter>();
            builder.RegisterType<BingoExpiredInteractor>().As<IBingoExpiredInteractor>();

            builder.RegisterType<BingoCompletionPresenter>();
            builder.RegisterType<BingoCompletionInteractor>().As<IBingoCompletionInteractor>();
            builder.RegisterType<BingoRewardPresenter>();
            builder.RegisterType<BingoRewardInteractor>().As<IBingoRewardInteractor>();
            builder.RegisterType<BingoCollectRewardPresenter>();
            builder.RegisterType<BingoCollectRewardInteractor>().As<IBingoCollectRewardInteractor>();
            builder.RegisterType<BingoRewardScreenAnimator>().As<IBingoRewardScreenAnimator>();
            builder.RegisterType<BonusLineCountFormatter>().As<IBonusLineCountFormatter>();
            builder.RegisterType<CoinsFullValueFormatter>().As<ICoinsFullValueFormatter>();
            // The reward view is scoped the same way to BingoRewardPresenter, giving one view per
            // reward presentation.
            builder.Register(c => c.CreateView<BingoRewardView>()).As<IBingoRewardView>()
                .InScopeOf(typeof(BingoRewardPresenter));

            // The cell view factory loads the holder scene matching the board's column count, and
            // the binding factory pairs those views with cells.
            builder.RegisterType<BingoCardBindingFactory>().As<IBingoCardBindingFactory>();
            builder.RegisterType<BingoCellViewFactory>().As<IBingoCellViewFactory>();

            builder.RegisterType<BingoUnavailableErrorPresenter>();
            builder.RegisterType<BingoRewardErrorPresenter>();
            // No scope is set, so each resolution creates a new error popup.
            builder.Register(c => c.CreateView<GenericErrorPopup>()).As<IGenericErrorPopup>();
        }
    }
}
