// The program's own ace machine code (125/AceMachine), written from its callers and its contracts in 125/AceMachine (after the trophy machine's, in 125/TrophyMachine).
using System;
using System.Threading.Tasks;
using Autofac;
using Core.Utils;
using SF.Common;
using SF.Common.UI;
using Monosyne;
using BRITEVEX.AceMachine.ErrorHandling;
using BRITEVEX.AceMachine.Game.Presenter;
using BRITEVEX.AceMachine.Loading.Presenter;
using BRITEVEX.Viper;

namespace BRITEVEX.AceMachine.Root.Presenter
{
    /// <summary>
    /// Runs in order: lock the view context, load, then play the game (which shows the winning screen itself when the
    /// player closes it or runs out of spins). A failure in the chain shows the error screen.
    /// </summary>
    internal class AceMachineRootPresenter : PresenterBase<bool>
    {
        private readonly IViewContext _viewContext;
        private IViewContext _childViewContext;

        public AceMachineRootPresenter(IViewContext viewContext)
        {
            _viewContext = viewContext;
        }

        protected override Task OnInitialize()
        {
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

        private void SaveLockedViewContext(IViewContext viewContext)
        {
            _childViewContext = viewContext;
        }

        private Task<bool> LoadGame(Unit unit)
        {
            return AddChild<AceMachineLoadingPresenter>(ViewContextConfiguration).ObserveWithResult();
        }

        private Task<Unit> ShowGame(bool isGameLoaded)
        {
            // A load that failed has shown its error; the machine closes.
            if (!isGameLoaded)
            {
                Complete();
                return Task.FromResult(Unit.Nothing);
            }

            return AddChild<GamePresenter>(ViewContextConfiguration).Observe()
                .Then(Complete, DisposeToken);
        }

        private void OnError(Exception exception)
        {
            var parameters = new AceMachineErrorPresenterParameters(exception);
            AddChild<AceMachineErrorPresenter, AceMachineErrorPresenterParameters>(parameters).Observe()
                .Then(Complete, DisposeToken);
        }

        private void ViewContextConfiguration(ContainerBuilder builder)
        {
            // The children show on the locked context, which this presenter releases.
            builder.RegisterInstance(_childViewContext).As<IViewContext>().ExternallyOwned();
        }
    }
}
