// Written from the program's callers: the bonus game's event bus ids as 125's WheelBonusGameSlotComponent publishes them (its
// BonusGame.EventBusId, EndEventId and JackpotWin; the name must resolve from BRITEVEX.Machines.Slots.Bonus before the
// BRITEVEX.BonusGame namespace, so it lives here). The values are not in the tree and were chosen here; the bonus game
// feature's root tells "BonusGameEnded" on the same bus with its own data (BonusGameData), which its subscribers read;
// nothing subscribes to BonusGameEndInfo.
namespace BRITEVEX.Machines.Slots.Bonus
{
    public static class BonusGame
    {
        /// <summary>The bus the bonus game's results go on.</summary>
        public const string EventBusId = "BRITEVEX.BonusGame";

        /// <summary>The bonus game ended (data: BonusGameEndInfo, its win and win type).</summary>
        public const string EndEventId = "BonusGameEnded";

        /// <summary>A jackpot won in the bonus game (data: the jackpot's number).</summary>
        public const string JackpotWin = "BonusGameJackpotWin";
    }
}
