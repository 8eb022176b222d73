// Written from the program's callers (125/Adventures): a step's reward as the server sends it; its data is read by
// its SKU (coins, a card pack, a booster's duration, a promo poll, a mini-game, sic bo chips), none for the others.
using System.Runtime.Serialization;
using BRITEVEX.Adventures.API.Dto.Rewards;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BRITEVEX.Adventures.API.Dto
{
    public class AdventuresRewardDto
    {
        public AdventuresRewardSkuIdType skuId;

        [JsonIgnore]
        public object data;

        [JsonProperty("data")]
        private JToken _data;

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            if (_data == null || _data.Type == JTokenType.Null)
            {
                return;
            }

            switch (skuId)
            {
                case AdventuresRewardSkuIdType.Coins:
                    data = _data.ToObject<CoinsRewardDataDto>();
                    break;
                case AdventuresRewardSkuIdType.SlotoCards:
                    data = _data.ToObject<CardsRewardDto>();
                    break;
                case AdventuresRewardSkuIdType.LuckyBoosterRari:
                case AdventuresRewardSkuIdType.MultiplyXpRari:
                case AdventuresRewardSkuIdType.MultiplyXp:
                    data = _data.ToObject<BoosterRewardDto>();
                    break;
                case AdventuresRewardSkuIdType.PromotionChoice:
                    data = _data.ToObject<ChooseYourPromoRewardDto>();
                    break;
                case AdventuresRewardSkuIdType.MiniGame:
                    data = _data.ToObject<MiniGameRewardDto>();
                    break;
                case AdventuresRewardSkuIdType.SicBo:
                    data = _data.ToObject<SicBoRewardDto>();
                    break;
            }
        }
    }

    public class CoinsRewardDataDto
    {
        public double coinsAmount;
        public string coinsLabel;
    }

    public class BoosterRewardDto
    {
        public long duration;
    }

    public class ChooseYourPromoRewardDto
    {
        public string pollId;
    }

    public class MiniGameRewardDto
    {
        public MiniGameDto game;
    }

    public class MiniGameDto
    {
        public string gameType;
    }

    public class SicBoRewardDto
    {
        public string gameOwner;
        public double chipsValue;
        public int chipsAmount;
    }

    /// <summary>The server's answer to a proceeded step: the rewards it gave.</summary>
    public class ProceedResultDto
    {
        public RewardResultDto[] rewardResults;
    }

    public class RewardResultDto
    {
        public AdventuresRewardSkuIdType skuId;
        public string result;
    }
}
