// Stand-in written from the program's callers: BRITEVEX.Clans.API.Chests.Model.ClanChestsModel is used here but not held by this program.

namespace BRITEVEX.Clans.API.Chests.Model
{
    public partial class ClanChestsModel
    {
        public virtual dynamic CycleEndTimestampUtc { get; set; }
        public static global::BRITEVEX.Clans.API.Chests.Model.ClanChestsModel Empty { get; } = new ClanChestsModel();
        public virtual string GeneralAssetId { get; set; }
        public virtual dynamic GetEligibleReward { get; set; }
        public virtual dynamic GetOwnUser { get; set; }
        public virtual global::BRITEVEX.Clans.API.Chests.Model.Config.ClanChestsRewardChestModel GetUserCurrentChest { get; set; }
        public virtual dynamic GetUserFinalChest { get; set; }
        public virtual dynamic GetUserNextChest { get; set; }
        public virtual bool IsClanEligible { get; set; }
        public virtual dynamic TotalPoints { get; set; }
        public virtual global::BRITEVEX.Clans.API.Chests.Model.State.ClanChestsUserStateModel[] Users { get; set; }
    }
}
