/*
 * Drives the trophy machine screens in a fixed order: lock the view context, load, show the game,
 * show the winning screen, then complete. A failure anywhere in the chain shows an error presenter
 * and completes once that presenter finishes. Each step starts only after the one before it, and
 * all of them are tied to DisposeToken. The locked context is kept in a field and injected into
 * the containers of the loading and game presenters as an externally owned IViewContext. Those
 * children use it, but this presenter disposes it.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Core.Utils;
using SF.Common;
using SF.Common.UI;
using SF.Common.View;
using Monosyne;
using BRITEVEX.FeatureMachineCommon.ErrorHandling;
using BRITEVEX.TrophyMachine.ErrorHandling;
using BRITEVEX.TrophyMachine.Game.Presenter;
using BRITEVEX.TrophyMachine.Game.SkinBuilder;
using BRITEVEX.TrophyMachine.Loading.Presenter;
using BRITEVEX.TrophyMachine.WinningScreen.Presenter;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.TrophyMachine.Root.Presenter
{
    internal class TrophyMachineRootPresenter : PresenterBase<bool>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(TrophyMachineRootPresenter));

        private readonly IViewContext _viewContext;
        private IViewContext _childViewContext;
        private readonly ITrophySkinBuilderProvider _trophySkinBuilderProvider;

        public TrophyMachineRootPresenter(IViewContext viewContext, ITrophySkinBuilderProvider trophySkinBuilderProvider)
        {
            _viewContext = viewContext;
            _trophySkinBuilderProvider = trophySkinBuilderProvider;
        }

        protected override Task OnInitialize()
        {
            // The chain is not awaited, so OnInitialize returns at once while the steps run on
            // their own.
            Observable.FromAsync(() => _viewContext.Lock(DisposeToken))
                .Then(SaveLockedViewContext, DisposeToken)
                .Then(LoadGame, DisposeToken)
                .Then(ShowGame, DisposeToken)
                .Catch(OnError, Unit.Nothing, DisposeToken);
            
            return TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
            _childViewContext?.Dispose();
        }

        /// <summary>
        /// This must run before LoadGame, because ViewContextConfiguration reads this field when
        /// the loading and game children are registered.
        /// </summary>
        private void SaveLockedViewContext(IViewContext viewContext)
        {
            _childViewContext = viewContext;
        }

        private Task<bool> LoadGame(Unit unit)
        {
            // The loading presenter's bool result is passed to ShowGame, where it decides whether
            // the game is shown.
            return AddChild<TrophyMachineLoadingPresenter>(ViewContextConfiguration).ObserveWithResult();
        }

        private Task<Unit> ShowGame(bool isGameLoaded)
        {
            // When loading reports false, the presenter completes without showing the game or the
            // winning screen.
            if (!isGameLoaded)
            {
                Complete();
                return Task.FromResult(Unit.Nothing);
            }

            return AddChild<GamePresenter>(ViewContextConfiguration).Observe()
                .ThenAsync(AddWinningScreenPresenter, DisposeToken);
        }

        private async Task AddWinningScreenPresenter ()
        {
            await AddChild<TrophyMachineWinningScreenPresenter>().Observe().Then (Complete, DisposeToken);
        }

        private void OnError(Exception exception)
        {
            var parameters = new MachineErrorPresenterParameters(exception);
            AddChild<TrophyMachineErrorPresenter, MachineErrorPresenterParameters>(parameters).Observe()
                .Then(Complete, DisposeToken);
        }

        private void ViewContextConfiguration(ContainerBuilder builder)
        {
            GalleryConfiguration(builder);
            // ExternallyOwned stops the child containers from disposing the shared context, and
            // OnDispose disposes it instead.
            builder.RegisterInstance(_childViewContext).As<IViewContext>().ExternallyOwned();
        }

        private void GalleryConfiguration(ContainerBuilder builder)
        {
            _trophySkinBuilderProvider.GetSkinBuilder("1").Register(builder, typeof(GamePresenter));
        }
    }
}
