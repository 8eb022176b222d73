// A chest shown in the finished chests cycle's win popup (123's ClanChestsCycleFinishModelBuilder): the player's points
// it is reached from, its unlocked image and its name. Empty stands for no chest.
namespace BRITEVEX.Clans.API.Chests.ClanChestsCycleFinish.Model
{
    public class ChestsPreviewModel
    {
        public static readonly ChestsPreviewModel Empty = new ChestsPreviewModel(0, string.Empty, string.Empty);

        public ChestsPreviewModel(long fromUserPoints, string imageUrl, string chestName)
        {
            FromUserPoints = fromUserPoints;
            ChestImage = imageUrl;
            ChestName = chestName;
        }

        public long FromUserPoints { get; }

        public string ChestImage { get; }

        public string ChestName { get; }
    }
}
