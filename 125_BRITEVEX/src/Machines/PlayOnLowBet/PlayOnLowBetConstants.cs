/*
 * Holds the log tag used by the play-on-low-bet loggers.
 */
namespace BRITEVEX.Machines.PlayOnLowBet
{
    public static class PlayOnLowBetConstants
    {
        public static string PlayOnLowBetLogTag = "Play On Low Bet";
    }
}
