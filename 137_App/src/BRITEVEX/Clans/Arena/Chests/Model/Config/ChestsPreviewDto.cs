// Stand-in written from the program's callers: BRITEVEX.Clans.Arena.Chests.Model.Config.ChestsPreviewDto is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.Chests.Model.Config
{
    public partial class ChestsPreviewDto
    {
        public virtual string assetId { get; set; }
        public virtual dynamic fromUserPoints { get; set; }
    }
}
