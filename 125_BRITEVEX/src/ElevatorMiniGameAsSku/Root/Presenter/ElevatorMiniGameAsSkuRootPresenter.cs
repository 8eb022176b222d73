/*
 * Root presenter that turns trigger events into child flows. OnInitialize subscribes to the
 * interactor. A ready bonus starts the collect-and-play flow with the bonus id. A collected bonus
 * starts the play flow with the trigger data. OnDispose removes both handlers.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.ElevatorMiniGameAsSku.Flow.CollectAndPlay.Presenter;
using BRITEVEX.ElevatorMiniGameAsSku.Flow.Play.Presenter;
using BRITEVEX.ElevatorMiniGameAsSku.Root.Content;
using BRITEVEX.ElevatorMiniGameAsSku.Root.Interactor;
using BRITEVEX.ElevatorMiniGameAsSku.Root.Model;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.ElevatorMiniGameAsSku.Root.Presenter
{
    public class ElevatorMiniGameAsSkuRootPresenter : PresenterBase
    {
        private readonly IElevatorMiniGameSkuTriggerInteractor _triggerInteractor;

        /// <summary>
        /// The context is accepted but not stored.
        /// </summary>
        public ElevatorMiniGameAsSkuRootPresenter(ElevatorMiniGameAsSkuContext context, IElevatorMiniGameSkuTriggerInteractor triggerInteractor)
        { 
            _triggerInteractor = triggerInteractor;
        }

        protected override Task OnInitialize()
        {
            _triggerInteractor.GameAsSkuBonusReady += OnGameAsSkuBonusReady;
            _triggerInteractor.GameAsSkuBonusCollected += OnGameAsSkuBonusCollected;

            return CompletedTask;
        }

        /// <summary>
        /// These handlers are async void, so the interactor raising the event does not wait for the
        /// child flow to finish.
        /// </summary>
        private async void OnGameAsSkuBonusReady(string bonusId)
        {
            await AddChild<ElevatorMiniGameAsSkuCollectAndPlayFlowPresenter, string>(bonusId).Observe();
        }

        private async void OnGameAsSkuBonusCollected(MiniGamePlayTriggerData triggerData)
        {
            // Each collected bonus adds its own child, so two collections in a row run two play
            // flows side by side.
            await AddChild<ElevatorMiniGameAsSkuPlayFlowPresenter, MiniGamePlayTriggerData>(triggerData).Observe();
        }

        protected override void OnDispose()
        {
            _triggerInteractor.GameAsSkuBonusReady -= OnGameAsSkuBonusReady;
            _triggerInteractor.GameAsSkuBonusCollected -= OnGameAsSkuBonusCollected;
        }

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ElevatorMiniGameAsSkuRootPresenter));
    }
}
