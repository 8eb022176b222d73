/*
 * Carrier for the bonus icons found in a spin; the same instance implements both the feature model
 * and view DTO interfaces, so the builder can pass it to both stages.
 */
namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.Bonus
{
    using System.Collections.Generic;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

    public class LucyCruiseBonusAnticipatorDto : IFeatureModelDto, IFeatureViewDto
    {
        public readonly IReadOnlyList<ReelLinePositionIconInfo> AnticipatorIconInfos;

        public LucyCruiseBonusAnticipatorDto(IReadOnlyList<ReelLinePositionIconInfo> anticipatorIconInfos)
        {
            AnticipatorIconInfos = anticipatorIconInfos;
        }
    }
}
