// Stand-in for the framework's granted-goods unit of a user bonus (BRITEVEX.UserBonuses.API.Model.Dto): which goods
// (skuId) and how many (skuData.amount), as the server sends them.
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SF.Common.Model;

namespace BRITEVEX.UserBonuses.API.Model.Dto
{
    public class UserBonusSkuUnitDto
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public SkuId skuId;
        public UserBonusSkuDataDto skuData;
    }

    public class UserBonusSkuDataDto
    {
        /// <summary>The ids of the machines a bonus opens (125's level map open-machines reward).</summary>
        public int[] machines;
        public double amount;
        public long duration;
        public string machineName;
        public string machineId;
        public int machine;
        public int pickAmount;
        /// <summary>The board of a Pachinko (Ballinko) reward (125's daily treats start their game on it).</summary>
        public string boardId;
        /// <summary>A package reward's id, and the trader status a reward sets: its level and coins multiplier (125/Auctions).</summary>
        public string packageId;
        public int traderLevel;
        public float coinsMultiplier;
        /// <summary>The hero whose mini-game a game-as-SKU bonus starts (125/ElevatorMiniGameAsSku).</summary>
        public int heroId;
    }
}
