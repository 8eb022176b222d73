/*
 * Child presenter that loads the assets for the play-now popup and completes with the loader's
 * bool result.
 */
using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.Viper;
using BRITEVEX.ElevatorMiniGameAsSku.Common.AssetsLoading;

namespace BRITEVEX.ElevatorMiniGameAsSku.Flow.CollectAndPlay.Loading.Presenter
{
    internal class ElevatorMiniGamePlayNowPopupLoadingPresenter : PresenterBase<bool>
    {
        private readonly IElevatorMiniGameAsSkuAssetsLoadingInteractor _interactor;

        public ElevatorMiniGamePlayNowPopupLoadingPresenter(IElevatorMiniGameAsSkuAssetsLoadingInteractor interactor)
        {
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            // Loading is started but not awaited, so initialization returns at once; the Catch
            // handler is empty, and Complete is chained after it.
            LoadAssets()
                .Catch(ex => { }, false)
                .Then(Complete);

            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
        }

        private async Task<bool> LoadAssets()
        {
            return await _interactor.LoadAssets("play_elevator_mini_game_now_popup", DisposeToken);
        }
    }
}
