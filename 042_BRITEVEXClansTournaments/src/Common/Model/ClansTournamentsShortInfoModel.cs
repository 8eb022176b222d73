/*
 * Compact tournament summary that adds only the clan's rank to the base identity and expiry. Its
 * constructor takes the expiry before the asset id, which is the reverse of the base constructor's
 * order.
 */
namespace BRITEVEX.ClansTournaments.Common.Model
{
    public class ClansTournamentsShortInfoModel : ClansTournamentsInfoModelBase
    {
        public int Rank { get; }

        public ClansTournamentsShortInfoModel(string tournamentId, long expirationTimestampMs, string assetId, int rank) : 
            base(tournamentId, assetId, expirationTimestampMs)
        {
            Rank = rank;
        }

        /// <summary>
        /// Placeholder with empty ids, zero expiry and rank 0, so its timer reads as inactive.
        /// </summary>
        public static readonly ClansTournamentsShortInfoModel Empty = new ClansTournamentsShortInfoModel(string.Empty, 0, string.Empty, 0);
    }
}
