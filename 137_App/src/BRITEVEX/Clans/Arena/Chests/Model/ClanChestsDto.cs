// The clan chests server's answer to GET cycle/{clanId} (BRITEVEX.Clans.Arena.Chests.Model.ClanChestsDto, read by 123's
// ClanChestsApi): the cycle's end, the clan's points, the reward levels with their chests, and the members' points.
namespace BRITEVEX.Clans.Arena.Chests.Model
{
    public class ClanChestsDto
    {
        public long cycleEndTimestamp;
        public string assetId;
        public long totalPoints;
        public RewardDto[] rewards;
        public UserDto[] users;

        public class RewardDto
        {
            public long fromClanPoints;
            public ChestDto[] chests;
        }

        public class ChestDto
        {
            public long fromUserPoints;
            public string assetId;
            public string bundleId;
            public double coinsAmount;
        }

        public class UserDto
        {
            public string userId;
            public long points;
        }
    }
}
