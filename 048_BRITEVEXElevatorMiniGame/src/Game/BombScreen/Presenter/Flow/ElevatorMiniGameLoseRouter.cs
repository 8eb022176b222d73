/*
 * Shows the lose screen and completes once that screen's presenter finishes. If anything throws,
 * an error screen is shown, and the router completes after that screen closes.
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
    using BRITEVEX.ElevatorMiniGame.Game.BombScreen.LoseScreen.Presenter;
    using BRITEVEX.ElevatorMiniGame.Game.Common.Model;
    using BRITEVEX.Viper;
    using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

    #endregion

    internal class ElevatorMiniGameLoseRouter : PresenterBase
    {
        public ElevatorMiniGameLoseRouter()
        {
        }

        protected override Task OnInitialize()
        {
            // The chain runs in the background, and the method returns a finished task at once.
            this.FromAsync(ShowLoseScreen)
                .Then(Complete)
                .Catch(ShowError);

            return Task.FromResult(Unit.Nothing);
        }

        private async Task<Unit> ShowLoseScreen()
        {
            await AddChild<ElevatorMiniGameLosePresenter>().Observe();

            return Unit.Nothing;
        }

        private void ShowError(Exception exception)
        {
            // Complete takes no result here because this router passes nothing back to its parent.
            AddChild<ErrorPresenter, Exception>(exception)
                .Observe()
                .Then(() => Complete());
        }

        protected override void OnDispose()
        {
        }
    }
}
