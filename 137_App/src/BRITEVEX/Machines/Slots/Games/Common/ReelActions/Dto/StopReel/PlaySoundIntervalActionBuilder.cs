// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.PlaySoundIntervalActionBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel
{
    public partial class PlaySoundIntervalActionBuilder
    {
        public PlaySoundIntervalActionBuilder() { }
        public PlaySoundIntervalActionBuilder(dynamic accelerationSound, bool arg1, bool arg2) { }
    }
}
