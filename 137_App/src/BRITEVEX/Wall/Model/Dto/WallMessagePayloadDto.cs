// The feature data of a post (trade request/status, challenge, tournament, clan mascot), as the wall server sends it.
namespace BRITEVEX.Wall.Model.Dto
{
    public class WallMessagePayloadDto
    {
        public string feature;
        public long? itemId;
        public long? itemGroupId;
        public long? requesterUserId;
        public string orderId;
        public string requestId;
        public long? expirationTs;
        public long? assetId;
        public string challengeId;
        public long? endTs;
        public long? challengeEndTs;
        public string rewardId;
        public long? rewardAssetId;
        public long? bundleId;
        public long? amount;
        public long challengeProgressionAmount;
        public string mascotItemId;
        public string tournamentId;
    }
}
