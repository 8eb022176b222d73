/*
 * Validated form of an item message: five read-only ids set once in the constructor. The builder
 * creates it only after checking that each id is non-empty; the constructor itself checks nothing.
 */
namespace BRITEVEX.ClansMascot.PrepareItemReceived.Model
{
    /// <summary> Модель - для отображения попапа полученного предмета награды талисмана </summary>
    public class MascotItemMessagingModel
    {
        public string ChallengeId { get; }
        public string ItemId { get; }
        public string RewardId { get; }
        public string BundleId { get; }
        public string ClanId { get; }

        public MascotItemMessagingModel(string challengeId, string itemId, string rewardId, string bundleId, string clanId)
        {
            ChallengeId = challengeId;
            ItemId = itemId;
            RewardId = rewardId;
            BundleId = bundleId;
            ClanId = clanId;
        }
    }
}
