/*
 * Topic and two event names for play-on-low-bet messages, all plain strings.
 */
namespace BRITEVEX.Machines.PlayOnLowBet
{
    public static class PlayOnLowBetEvent
    {
        public const string Topic = "PlayOnLowBet";
        public const string RunOutOfCoins = "RunOutOfCoins";
        public const string RunOutOfCoinsCompositeBet = "RunOutOfCoinsCompositeBet";
    }
}
