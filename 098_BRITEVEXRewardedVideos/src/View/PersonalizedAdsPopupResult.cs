/*
 * The user's answer on the personalized-ads consent popup: agree or disagree.
 */
namespace BRITEVEX.RewardedVideos.View
{
    public enum PersonalizedAdsPopupResult
    {
        Agree,
        Disagree
    }
}
