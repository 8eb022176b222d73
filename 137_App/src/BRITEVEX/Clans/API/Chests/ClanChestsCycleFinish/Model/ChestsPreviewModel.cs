// Stand-in written from the program's callers: BRITEVEX.Clans.API.Chests.ClanChestsCycleFinish.Model.ChestsPreviewModel is used here but not held by this program.

namespace BRITEVEX.Clans.API.Chests.ClanChestsCycleFinish.Model
{
    public partial class ChestsPreviewModel
    {
        public ChestsPreviewModel() { }
        public virtual string ChestImage { get; set; }
        public ChestsPreviewModel(dynamic fromUserPoints, string imageUrl, string chestName) { }
        public static global::BRITEVEX.Clans.API.Chests.ClanChestsCycleFinish.Model.ChestsPreviewModel Empty { get; set; }
    }
}
