using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;

namespace BRITEVEX.ArenaRewards.API.Model
{
    /// <summary>A collected reward item: its SKU, the SKU's data and the server's status of it; a game's id when it grants one.</summary>
    public class ArenaRewardModel : SkuModel
    {
        public ArenaRewardModel(string skuId, SkuDataModelBase skuData, int statusCode) : base(skuId, skuData)
        {
            SkuData = skuData;
            StatusCode = statusCode;
        }

        public SkuDataModelBase SkuData { get; }

        public int StatusCode { get; }

        /// <summary>The game the reward grants (a saga jackpot's), when it grants one.</summary>
        public string GameId { get; private set; }

        public void SetAdditionalData(string gameId)
        {
            GameId = gameId;
        }
    }
}
