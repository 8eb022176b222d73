// Stand-in: machine 472's own stopped-reel sound presenter is not in the tree; the plain one (the sound of each stopped reel
// in order, for the anticipators given).
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedOrderReelSound;

namespace BRITEVEX.Machines.Games.Game472.Anticipator
{
    public class GlamorousDiamondsStoppedOrderReelSoundOnStopAnticipatorPresenter : StoppedOrderReelSoundOnStopAnticipatorPresenter
    {
        public GlamorousDiamondsStoppedOrderReelSoundOnStopAnticipatorPresenter(int[] anticipatorsIds) : base(anticipatorsIds)
        {
        }
    }
}
