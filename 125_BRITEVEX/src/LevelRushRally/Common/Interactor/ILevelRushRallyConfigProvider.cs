/*
 * Maps a challenge id to its milestone icons asset key, and a challenge id with a milestone index
 * to an icon asset name.
 */
namespace BRITEVEX.LevelRushRally.Common.Interactor
{
    public interface ILevelRushRallyConfigProvider
    {
        string GetMilestoneIconsAssetKey(string challengeId);

        string GetMilestoneIconAssetName(string challengeId, int milestoneIndex);
    }
}
