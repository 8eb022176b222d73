// Stand-in: machine 481's own stopped-reel sound presenter is not in the tree; the plain one (the sound of each stopped
// reel, for the anticipators given).
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedReelSound;

namespace BRITEVEX.Machines.Games.Game481.Slot.Anticipator
{
    public partial class SamuraiHonorStoppedReelSoundOnStopAnticipatorPresenter : StoppedReelSoundOnStopAnticipatorPresenter
    {
        public SamuraiHonorStoppedReelSoundOnStopAnticipatorPresenter(int[] anticipatorsIds) : base(anticipatorsIds)
        {
        }
    }
}
