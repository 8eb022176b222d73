// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.ReelsActionsContext is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto
{
    public partial class ReelsActionsContext
    {
        public virtual global::ReelsEngine.BaseGame.Config.IAnticipationConfig AnticipationConfig { get; set; }
        public virtual dynamic SoundModel { get; set; }
        public virtual dynamic SpinConfig { get; set; }
    }
}
