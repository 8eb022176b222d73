/*
 * Holds one clan's row data: id, rank, name, icon, point balance, own-clan flag and reward. All of
 * it is set once in the constructor and exposed through get-only properties.
 */
namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.View.Scroll
{
    public class ClansTournamentsScrollUsualViewData : IClanTournamentsScrollViewData
    {
        /// <summary>
        /// A shared placeholder with empty strings, rank 0, zero points, IsOwn false and an empty
        /// reward. The podium view shows it for any place that has no winner with a matching Rank.
        /// </summary>
        public static readonly ClansTournamentsScrollUsualViewData Empty = new ClansTournamentsScrollUsualViewData(string.Empty, 0, string.Empty, string.Empty, 0, false, TournamentsClanRewardScrollViewData.Empty);

        public string ClanId { get; }
        public int Rank { get; }
        public string ClanName { get; }
        public string ClanIcon { get; }
        public long PointsBalance { get; }
        public bool IsOwn { get; }
        public TournamentsClanRewardScrollViewData Reward { get; }

        public ClansTournamentsScrollUsualViewData(string clanId,
                                              int rank,
                                              string clanName,
                                              string clanIcon,
                                              long pointsBalance,
                                              bool isOwn,
                                              TournamentsClanRewardScrollViewData reward)
        {
            ClanId = clanId;
            Rank = rank;
            ClanName = clanName;
            ClanIcon = clanIcon;
            PointsBalance = pointsBalance;
            IsOwn = isOwn;
            Reward = reward;
        }
    }
}
