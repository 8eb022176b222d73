/*
 * Decides on each call whether to show the precog: the feature must be available, and then a roll
 * from 0 to 99 must fall below AppearProbability.
 */
using System;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game518.Slot.Precog;

public class PrecogAnimationHelper
{
    public static bool ShouldRenderPrecog(FeaturesEventDto featuresEventDto, ISlotComponents518Configuration configuration)
    {
        Random random = new Random();

        return featuresEventDto.IsFeatureAvailable(configuration.PrecogFeatureId) && random.Next(100) < configuration.AppearProbability;
    }
}
