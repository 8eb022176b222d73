// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.MiniGame.Bonus.StartMiniGameEvent, the slot event that
// asks for the machine's bonus mini-game of the id given (0: the machine's own) to start.
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Slots.Games.Common.MiniGame.Bonus
{
    public class StartMiniGameEvent : IEvent
    {
        public StartMiniGameEvent(int bonusGameId)
        {
            BonusGameId = bonusGameId;
        }

        public int BonusGameId { get; }
    }
}
