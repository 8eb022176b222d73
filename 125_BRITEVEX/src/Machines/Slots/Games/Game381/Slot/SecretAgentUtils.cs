/*
 * Checks the wild multiplier feature in a features event and picks its closing animation.
 * GetWildMultiplierEndAction calls ShouldBlinkBigMultiplier and returns either the feature's "End
 * Set" animation or a zero-length EmptyIntervalAction, so callers always get an action to
 * sequence.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Game381.Slot.StackWildMultiplier;

namespace BRITEVEX.Machines.Slots.Games.Game381.Slot
{
    public static class SecretAgentUtils
    {
        public static bool ShouldBlinkBigMultiplier(FeaturesEventDto featuresEventDto)
        {
            var wildMultiplierFeature =
                featuresEventDto.GetFeatureBuilderInfo(SecretAgentConstants.WildMultiplierFeatureId);

            // The && short-circuits, so the cast to SecretAgentWildMultiplierModelDto happens only
            // when the feature is available; a model of any other type would throw
            // InvalidCastException.
            return wildMultiplierFeature.IsAvailable && ((SecretAgentWildMultiplierModelDto) wildMultiplierFeature.FeatureModelDto).ShouldBlinkBigMultiplier;
        }

        public static AbstractIntervalAction GetWildMultiplierEndAction(FeaturesEventDto featuresEventDto)
        {
            if (ShouldBlinkBigMultiplier(featuresEventDto))
            {
                return featuresEventDto.GetAnimationById(SecretAgentConstants.WildMultiplierFeatureId, "End Set");
            }

            return new EmptyIntervalAction(0);
        }
    }
}
