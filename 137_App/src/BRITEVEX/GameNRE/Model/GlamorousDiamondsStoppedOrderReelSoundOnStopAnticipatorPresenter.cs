// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.GlamorousDiamondsStoppedOrderReelSoundOnStopAnticipatorPresenter is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class GlamorousDiamondsStoppedOrderReelSoundOnStopAnticipatorPresenter
    {
        public GlamorousDiamondsStoppedOrderReelSoundOnStopAnticipatorPresenter() { }
        public GlamorousDiamondsStoppedOrderReelSoundOnStopAnticipatorPresenter(int[] arg0) { }
    }
}
