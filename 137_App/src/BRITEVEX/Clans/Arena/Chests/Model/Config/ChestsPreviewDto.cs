// A chest the clan reached in a finished chests cycle, as the chests server sends it: its asset pack and the player's
// points it is reached from.
namespace BRITEVEX.Clans.Arena.Chests.Model.Config
{
    public class ChestsPreviewDto
    {
        public string assetId;
        public long fromUserPoints;
    }
}
