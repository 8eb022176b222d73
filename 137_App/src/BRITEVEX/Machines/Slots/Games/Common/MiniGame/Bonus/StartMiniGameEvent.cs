// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.MiniGame.Bonus.StartMiniGameEvent is used here but not held by this program.
// The slot event that starts a machine's bonus minigame by its id.

namespace BRITEVEX.Machines.Slots.Games.Common.MiniGame.Bonus
{
    public class StartMiniGameEvent : global::Core.Controllers.Infra.Events.IEvent
    {
        public StartMiniGameEvent(int bonusGameId)
        {
            BonusGameId = bonusGameId;
        }

        public int BonusGameId { get; }
    }
}
