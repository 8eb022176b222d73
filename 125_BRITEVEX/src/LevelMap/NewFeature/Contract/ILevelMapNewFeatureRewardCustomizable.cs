/*
 * Sets a content state by id and sets text under an id given as a string array.
 */
using Monosyne;

namespace BRITEVEX.LevelMap.NewFeature.Contract
{
    public interface ILevelMapNewFeatureRewardCustomizable
    {
         void SetContentState(string stateId);
        void SetText(string[] textFullId, string text);
    }
}
