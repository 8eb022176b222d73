namespace BRITEVEX.PickGame.API.Model.Rewards
{
    /// <summary>A pick's reward, by the SKU it grants (PickGameSkuIdStorage names them).</summary>
    public class PickGameBaseRewardModel
    {
        public PickGameBaseRewardModel(string skuId)
        {
            SkuId = skuId;
        }

        public string SkuId { get; }
    }
}
