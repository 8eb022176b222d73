/*
 * Pushes the current game model into the presenters of a PachinkoViews bundle: the reward total,
 * bucket values and colours, the ball indication start data and the reward pins.
 */
using System.Threading.Tasks;
using BRITEVEX.Pachinko.DataStorage;
using BRITEVEX.Pachinko.View;

namespace BRITEVEX.Pachinko.Command.Startup
{
    public class PachinkoSetupConfigCommand
    {
        private readonly IPachinkoBucketsConfigStorage _bucketsConfigStorage;

        public PachinkoSetupConfigCommand(IPachinkoBucketsConfigStorage bucketsConfigStorage)
        {
            _bucketsConfigStorage = bucketsConfigStorage;
        }

        /// <summary>
        /// Every step but the last runs synchronously, and the returned task is the reward pin
        /// update. withBase goes to both the bucket values and the reward pin selection, and bucket
        /// colours come from whatever IPachinkoBucketsConfigStorage holds at call time.
        /// </summary>
        public Task Execute(PachinkoDataStorage dataStorage, PachinkoViews views, bool animatedUpdate, bool withBase)
        {
            var model = dataStorage.GameModel;
            views.RewardPresenter.SetReward(model.TotalCoinsReward);
            views.BucketsPresenter.SetBucketValues(model, withBase);
            views.BucketsPresenter.SetBucketsColor(_bucketsConfigStorage.GetBucketsConfig());
            views.BallsIndicationPresenter.SetGameStartData(model);
            views.RewardPinsPresenter.SetDataStorage(dataStorage);
            return views.RewardPinsPresenter.UpdateRewardPins(model.GetRewardsPins(withBase), model.GameMode,
                                                              animatedUpdate,
                                                              model.AdditionalJackpotBalls);
        }
    }
}
