/*
 * Completes with true right away when the intro assets are already present. Otherwise it starts
 * the static and dynamic loads and completes with true only if both report true. On an exception
 * it shows an error popup and completes with false after that popup closes.
 */
using SF.Common;
using BRITEVEX.ElevatorMiniGame.Api.Model;
using BRITEVEX.ElevatorMiniGame.Loading.Interactor;
using BRITEVEX.Viper;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using System;
using Monosyne;

namespace BRITEVEX.ElevatorMiniGame.Loading.Presenter
{
    internal class ElevatorMiniGameAssetsLoadingPresenter : PresenterBase<bool>
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(ElevatorMiniGameAssetsLoadingPresenter));

        private readonly ElevatorMiniGameContext _context;
        private readonly IElevatorMiniGameAssetsLoadingInteractor _interactor;

        public ElevatorMiniGameAssetsLoadingPresenter(ElevatorMiniGameContext context, IElevatorMiniGameAssetsLoadingInteractor interactor)
        {
            _context = context;
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            if (_interactor.IsIntroAssetsLoaded(_context))
            {
                Log.Info("Assets already loaded.");
                Complete(true);
                return Task.FromResult(Monosyne.Unit.Nothing);
            }

            var dynamicAssetsTask = Observable.FromAsync(() => _interactor.LoadStaticAssets(_context));
            var assetsTask = Observable.FromAsync(() => _interactor.LoadDynamicAssets(_context));
            Task.WhenAll(dynamicAssetsTask, assetsTask).Then(xx =>
             {
                 // Results are combined with All: for example, true and false give false, and only
                 // true and true give true.
                 var result = xx.All(x => x);
                 Complete(result);
                 return Unit.Nothing;
             }, DisposeToken).Catch(ShowError, Unit.Nothing, DisposeToken);

            return Task.FromResult(Monosyne.Unit.Nothing);
        }

        protected override void OnDispose()
        {
        }

        private void ShowError(Exception exception)
        {
            // The error popup runs as a child presenter. Completion waits for it, so the false
            // result is not delivered while the error is still shown.
            var errorPopupPresenter = AddChild<ErrorPresenter, Exception>(exception);
            errorPopupPresenter.Observe().Then(() => { Complete(false); }, DisposeToken);
        }
    }
}
