/*
 * Pairs a reward rank with two custom image URLs, an upper one and a bottom one. The rewards
 * storage keeps these per tournament id.
 */
namespace BRITEVEX.ClansTournaments.Common.Model
{
    public class TournamentPrizeAssetsModel
    {
        public int Rank { get; }
        
        public string UpperCustomImageUrl { get; }
        
        public string BottomCustomImageUrl { get; }

        public TournamentPrizeAssetsModel(int rank, string upperCustomImageUrl, string bottomCustomImageUrl)
        {
            Rank = rank;
            UpperCustomImageUrl = upperCustomImageUrl;
            BottomCustomImageUrl = bottomCustomImageUrl;
        }
    }
}
