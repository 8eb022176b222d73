/*
 * Carries the glowing icons of one spin, each with its reel index. It is both the model and the
 * view DTO, so the data builder passes it through unchanged.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGlow
{
    public class GrandSumoCoinGlowModelDto : IFeatureModelDto, IFeatureViewDto
    {
        public List<ReelLinePositionIconInfo> Icon;

        public GrandSumoCoinGlowModelDto(List<ReelLinePositionIconInfo> icon)
        {
            Icon = icon;
        }
    }
}
