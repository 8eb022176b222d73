/*
 * Exposes, read-only, the FeaturesEventDto that an implementer holds.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Game381.Slot.BottomPanel
{
	public interface IFeaturesEventDtoAwarable
	{
		FeaturesEventDto FeaturesEventDto { get; }
	}
}
