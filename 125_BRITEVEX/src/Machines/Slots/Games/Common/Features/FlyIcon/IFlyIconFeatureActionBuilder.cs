/*
 * Builds one interval action for a fly-icon feature from its DTO, using factories from the given
 * action factory container.
 */
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FlyIcon
{
    using Monosyne.Actions.Interval;

    public interface IFlyIconFeatureActionBuilder
    {
        AbstractIntervalAction BuildFlyIconAction(FlyIconFeatureDto dto, IActionFactoryContainer container);
    }
}
