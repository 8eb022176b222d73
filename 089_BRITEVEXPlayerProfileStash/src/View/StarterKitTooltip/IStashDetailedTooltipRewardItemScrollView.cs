/*
 * Sets a tooltip reward entry's image from a URL, and its count as text rather than a number.
 */
namespace BRITEVEX.PlayerProfile.Stash.View.StarterKitTooltip
{
    public interface IStashDetailedTooltipRewardItemScrollView
    {
        void SetImage(string url);
        void SetCount(string count);
    }
}
