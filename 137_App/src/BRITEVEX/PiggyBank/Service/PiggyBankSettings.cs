using BRITEVEX.Contracts.Segments;
using BRITEVEX.PiggyBank.API.Service;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.PiggyBank.Service
{
    /// <summary>
    /// The piggy bank is on when the player's segment has it, and unlocked once the unlock table's level for
    /// breaking the piggy is reached (the unlock popup offers the break at that level).
    /// </summary>
    public class PiggyBankSettings : IPiggyBankSettings
    {
        private readonly IFeatureProvider _featureProvider;
        private readonly IUnlockFeatureChecker _unlockFeatureChecker;

        public PiggyBankSettings(IFeatureProvider featureProvider, IUnlockFeatureChecker unlockFeatureChecker)
        {
            _featureProvider = featureProvider;
            _unlockFeatureChecker = unlockFeatureChecker;
        }

        public bool IsPiggyEnabledBySegment => _featureProvider.IsSegmentIdEnabled(GameFeature.PiggyBank);

        public bool IsPiggyUnlocked => _unlockFeatureChecker.IsFeatureUnlock(GameFeature.BreakPiggyBank);
    }
}
