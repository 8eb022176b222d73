// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.MiniGame.Bonus.StartMiniGameEvent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.MiniGame.Bonus
{
    public partial class StartMiniGameEvent
    {
        public StartMiniGameEvent() { }
        public StartMiniGameEvent(int bonusGameId) { }
    }
}
