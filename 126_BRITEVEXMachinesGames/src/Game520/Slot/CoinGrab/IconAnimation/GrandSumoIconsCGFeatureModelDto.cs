/*
 * Carries the icons to animate and the coin grab type into the action source. It implements both
 * the model and the view DTO interfaces, so one instance can fill both roles. The list reference
 * is stored as given, so the caller and this object share it.
 */
using BRITEVEX.Machines.Games.Game520.Slot.Utils;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.IconAnimation
{
	public class GrandSumoIconsCGFeatureModelDto : IFeatureModelDto, IFeatureViewDto
	{
		public readonly List<ReelLinePositionIconInfo> IconInfos;
		public readonly GrandSumoCoinGrabType CoinGrabType;
		
		public GrandSumoIconsCGFeatureModelDto(List<ReelLinePositionIconInfo> iconInfos, GrandSumoCoinGrabType coinGrabType)
		{
			IconInfos = iconInfos;
			CoinGrabType = coinGrabType;
		}
	}
}
