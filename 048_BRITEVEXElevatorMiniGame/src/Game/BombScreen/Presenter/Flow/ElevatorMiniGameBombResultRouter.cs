/*
 * Decides what follows a bomb hit in the elevator game. It shows the Oh No screen first. When that
 * screen returns Exit on a level that is not the last, the router shows the Show Must Go On screen
 * and completes with that screen's result, and any other result passes straight through. Errors
 * show an error screen and then complete with Nothing.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.BombScreen.Presenter.Flow
{
    #region Usings

    using System;
    using System.Threading.Tasks;
    using Autofac;
    using Monosyne;
    using Monosyne.Scene.V3;
    using SF.Common;
    using SF.Common.UI;
    using BRITEVEX.ElevatorMiniGame.Game.BombScreen.Interactor;
    using BRITEVEX.ElevatorMiniGame.Game.BombScreen.OhNoScreen.Presenter;
    using BRITEVEX.ElevatorMiniGame.Game.BombScreen.ShowMustGoOnScreen.Presenter;
    using BRITEVEX.ElevatorMiniGame.Game.Common.Model;
    using BRITEVEX.Viper;
    using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

    using PaymentPageTemplate.API;

    #endregion

    internal class ElevatorMiniGameBombResultRouter : PresenterBase<ElevatorMiniGameActionResult>
    {
        private readonly IElevatorMiniGameBombInteractor _interactor;

        private readonly IPaymentPageTemplateService _service;

        public ElevatorMiniGameBombResultRouter(
            IElevatorMiniGameBombInteractor interactor,
            IPaymentPageTemplateService service)
        {
            _interactor = interactor;
            _service = service;
        }

        protected override Task OnInitialize()
        {
            this.FromAsync(GetBombResult)
                .Then(Complete)
                .Catch(ShowError);

            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
        }

        private async Task<ElevatorMiniGameActionResult> GetBombResult()
        {
            // Read before the Oh No screen runs, so the branch below uses the last-level state as
            // it stood when routing began.
            bool isLastLevel = _interactor.IsLastLevel();
            // The payment page service is registered again in each child scope so that the child
            // presenter can resolve it.
            ElevatorMiniGameActionResult result = await AddChild<ElevatorMiniGameOhNoPresenter>(
                c => c.RegisterInstance(_service).As<IPaymentPageTemplateService>()
            ).ObserveWithResult();
            // If this router was already completed while the child ran, the child's result is
            // dropped and Nothing is returned.
            if (Completed)
            {
                return ElevatorMiniGameActionResult.Nothing;
            }

            if (result == ElevatorMiniGameActionResult.Exit)
            {
                // On the last level no Show Must Go On screen is shown, and Exit is returned as it
                // is.
                if (isLastLevel)
                {
                    return ElevatorMiniGameActionResult.Exit;
                }
                var showResult = await AddChild<ElevatorMiniGameShowMustGoOnPresenter>(
                    c => c.RegisterInstance(_service).As<IPaymentPageTemplateService>()
                ).ObserveWithResult();
                if (Completed)
                {
                    return ElevatorMiniGameActionResult.Nothing;
                }
                return showResult;
            }

            return result;
        }
        
        private void ShowError(Exception exception)
        {
            AddChild<ErrorPresenter, Exception>(exception)
                .Observe()
                .Then(() => Complete(ElevatorMiniGameActionResult.Nothing));
        }
    }
}
