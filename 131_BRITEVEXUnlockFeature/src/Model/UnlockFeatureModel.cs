/*
 * Holds one feature's unlock level and popup state; the state changes only through UpdateState.
 */
using Monosyne.Ext;

namespace BRITEVEX.UnlockFeature.Model
{
    public class UnlockFeatureModel
    {
        public long UnlockLevelId { get; private set; } //level at which user receive a feature
        public UnlockFeatureShownState State { get; private set; }

        public UnlockFeatureModel(long level, UnlockFeatureShownState state)
        {
            UnlockLevelId = level;
            State = state;
        }

        public void UpdateState(UnlockFeatureShownState newState) => State = newState;

        /// <summary>
        /// True only on exactly the unlock level: for UnlockLevelId 10, level 10 matches while 11
        /// does not, even if the popup was never shown.
        /// </summary>
        public bool IsReadyToShow(int level) => level == UnlockLevelId && State != UnlockFeatureShownState.AlreadyShown;
    }
}
