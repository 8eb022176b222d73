namespace BRITEVEX.RewardedVideos.API.Model
{
    /// <summary>
    /// The goods-specific data of a video's reward; Empty when the data could not be read.
    /// </summary>
    public class AdRewardSkuDataModel
    {
        public static readonly AdRewardSkuDataModel Empty = new AdRewardSkuDataModel();
    }
}
