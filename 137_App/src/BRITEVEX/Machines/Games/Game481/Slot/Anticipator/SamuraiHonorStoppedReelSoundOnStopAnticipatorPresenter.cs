// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game481.Slot.Anticipator.SamuraiHonorStoppedReelSoundOnStopAnticipatorPresenter is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game481.Slot.Anticipator
{
    public partial class SamuraiHonorStoppedReelSoundOnStopAnticipatorPresenter
    {
        public SamuraiHonorStoppedReelSoundOnStopAnticipatorPresenter() { }
        public SamuraiHonorStoppedReelSoundOnStopAnticipatorPresenter(int[] arg0) { }
    }
}
