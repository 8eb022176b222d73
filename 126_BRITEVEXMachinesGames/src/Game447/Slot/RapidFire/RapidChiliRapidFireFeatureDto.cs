/*
 * Carries rapid-fire data from the data builder to the action source, serving as both model and
 * view DTO. Icons holds one list per reel that has rapid icons, ordered by game field and then by
 * reel. The flags choose the holder and gate the win animation and vibration.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;


namespace BRITEVEX.Machines.Games.Game447.Slot.RapidFire
{
    public class RapidChiliRapidFireFeatureDto : IFeatureModelDto, IFeatureViewDto
    {
        public readonly List<List<ReelLinePositionIconInfo>> Icons;
        public readonly bool WasFreeSpin;
        public readonly bool IsWinAnimIcons;
        public readonly bool IsNeedVibration;

        public RapidChiliRapidFireFeatureDto(List<List<ReelLinePositionIconInfo>> icons, bool wasFreeSpin, bool isWinAnimIcons, bool isNeedVibration)
        {
            Icons = icons;
            WasFreeSpin = wasFreeSpin;
            IsWinAnimIcons = isWinAnimIcons;
            IsNeedVibration = isNeedVibration;
        }
    }
}
