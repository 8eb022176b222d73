namespace BRITEVEX.RewardedVideos.API.Model
{
    /// <summary>
    /// A coins reward: how many coins the video gives.
    /// </summary>
    public class AdRewardCoinsDataModel : AdRewardSkuDataModel
    {
        public AdRewardCoinsDataModel(double amount)
        {
            Amount = amount;
        }

        public double Amount { get; }
    }
}
