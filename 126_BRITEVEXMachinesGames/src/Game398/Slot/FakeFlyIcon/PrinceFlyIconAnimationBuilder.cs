/*
 * Composes the fly-icon feature's named action sets into one sequence that plays before win lines.
 * It supplies the bottom-panel disable action only when the feature is active. The popup is added
 * first. The Anim set then runs alongside a chain that hides the reel icons and shows the
 * overlays, makes the reel icons visible again and re-enables the panel. Finally the popup is
 * removed and the logo animates.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game398.Slot.FakeFlyIcon
{
    internal class PrinceFlyIconAnimationBuilder
    {
        public AbstractIntervalAction GetFeatureAnimationBeforeWinLines(FeaturesEventDto featuresEventDto, AbstractIntervalAction enablePanel)
        {
            var builder = CompositeActionBuilder.CreateParallelActionBuilder(featuresEventDto);

            // When the feature is absent, the parallel builder is built with nothing added.
            if (featuresEventDto.IsFeatureAvailable(PrinceFlyIconFeatureSet.FlyCoinFeature))
            {
                // Begin (hide reel icons) and Show (overlays and multipliers) start together, then
                // Hide makes the reel icons visible again, and enablePanel runs 120 later. The
                // whole chain runs in parallel with the Anim set, and End and LogoAnim wait for
                // both.
                builder.Add(new SeriesAction(
                    featuresEventDto.GetAnimationById(PrinceFlyIconFeatureSet.FlyCoinFeature, PrinceFlyIconActionSource.StartSet),
                    new ParallelInterval(
                        featuresEventDto.GetAnimationById(PrinceFlyIconFeatureSet.FlyCoinFeature, PrinceFlyIconActionSource.AnimSet),
                        new SeriesAction(
                            new ParallelInterval(
                                featuresEventDto.GetAnimationById(PrinceFlyIconFeatureSet.FlyCoinFeature,
                                    PrinceFlyIconActionSource.BeginSet),
                                featuresEventDto.GetAnimationById(PrinceFlyIconFeatureSet.FlyCoinFeature,
                                    PrinceFlyIconActionSource.ShowSet)), 
                            featuresEventDto.GetAnimationById(PrinceFlyIconFeatureSet.FlyCoinFeature,
                                PrinceFlyIconActionSource.HideSet),
                            new DelayAction(120), enablePanel)
                    ),
                    featuresEventDto.GetAnimationById(PrinceFlyIconFeatureSet.FlyCoinFeature,
                        PrinceFlyIconActionSource.EndSet),
                    featuresEventDto.GetAnimationById(PrinceFlyIconFeatureSet.FlyCoinFeature,
                        PrinceFlyIconActionSource.LogoAnimSet)
                ));
            }

            return builder.Build();
        }

        public AbstractIntervalAction PreventiveBottomPanelDisable(FeaturesEventDto featuresEventDto, AbstractIntervalAction disablePanel)
        {
            // Returns a zero-length empty action when the feature is absent, so callers can
            // sequence the result without checking.
            return featuresEventDto.IsFeatureAvailable(PrinceFlyIconFeatureSet.FlyCoinFeature)
                ? disablePanel
                : new EmptyIntervalAction(0);
        }
    }
}
