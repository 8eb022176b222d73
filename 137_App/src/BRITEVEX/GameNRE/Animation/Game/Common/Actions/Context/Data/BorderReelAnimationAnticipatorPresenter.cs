// Stand-in written from the program's callers: BRITEVEX.GameNRE.Animation.Game.Common.Actions.Context.Data.BorderReelAnimationAnticipatorPresenter is used here but not held by this program.

namespace BRITEVEX.GameNRE.Animation.Game.Common.Actions.Context.Data
{
    public partial class BorderReelAnimationAnticipatorPresenter
    {
        public BorderReelAnimationAnticipatorPresenter() { }
        public BorderReelAnimationAnticipatorPresenter(dynamic borderAnimationEventTrigger, int arg1) { }
    }
}
