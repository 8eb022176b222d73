/*
 * Describes one communal jackpot instance: its id, the highest available jackpot index, the ids of
 * its active mini-games and its prize pools. Empty uses an empty id, index 0 and empty arrays, so
 * callers can test contents without null checks.
 */
using System;
using Core.Utils;


namespace BRITEVEX.CommunalJackpot.API.Model
{
    public class CommunalJackpotModel
    {
        public static readonly CommunalJackpotModel Empty = new CommunalJackpotModel(
            string.Empty,
            0,
            Array<string>.Empty,
            Array<CommunalJackpotPrizePoolModel>.Empty);

        public readonly string JackpotInstanceId;
        public readonly int MaxAvailableJackpotIndex;
        public readonly string[] ActiveMiniGames;
        public readonly CommunalJackpotPrizePoolModel[] PrizePools;

        public CommunalJackpotModel(
            string jackpotInstanceId,
            int maxAvailableJackpotIndex,
            string[] activeMiniGames,
            CommunalJackpotPrizePoolModel[] prizePools)
        {
            JackpotInstanceId = jackpotInstanceId;
            MaxAvailableJackpotIndex = maxAvailableJackpotIndex;
            ActiveMiniGames = activeMiniGames;
            PrizePools = prizePools;
        }
    }
}
