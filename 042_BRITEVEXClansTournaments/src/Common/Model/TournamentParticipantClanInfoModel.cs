/*
 * Display details for one clan in a tournament: its id, name and image URL, plus a flag marking
 * the player's own clan.
 */
namespace BRITEVEX.ClansTournaments.Common.Model
{
    public class TournamentParticipantClanInfoModel
    {
        public string ClanId { get; }
        
        public string ClanName { get; }
        
        public string ClanImageUrl { get; }

        public bool IsOwn { get; }
        
        public TournamentParticipantClanInfoModel(string clanId, string clanName, 
            string clanImageUrl, bool isOwn)
        {
            ClanId = clanId;
            ClanName = clanName;
            ClanImageUrl = clanImageUrl;
            IsOwn = isOwn;
        }
        
        /// <summary>
        /// Returned by the participants storage when a lookup finds no match, so callers get empty
        /// strings instead of null.
        /// </summary>
        public static readonly TournamentParticipantClanInfoModel Empty = new TournamentParticipantClanInfoModel(string.Empty, string.Empty, 
            string.Empty, false);
    }
}
