/*
 * Builds the twink DTO from the icons that are newly restored in this response. It turns the
 * restored indexes of the current and previous responses into ints, and drops any index already
 * present in the previous response. It then keeps the current response icons at the remaining
 * positions. Example: previous [3, 7] and current [3, 7, 12] leave only the icon at position 12.
 * If the previous response or its index list is null, every current index counts as new.
 */
using BRITEVEX.Machines.Games.Game520.Slot.Icons;
using BRITEVEX.Machines.Games.Game520.Slot.Utils;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.IconAnimationTwinkReelStop
{
	public class GrandSumoIconsCGTwinkFeatureDataBuilder : FeatureDataBuilderBase
	{
		private readonly ISlotComponents520Configuration _configuration;

		public GrandSumoIconsCGTwinkFeatureDataBuilder(ISlotComponents520Configuration configuration)
		{
			_configuration = configuration;
		}

		public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
		{
			var previousRestoredIcons = new List<int>();

			// Each index goes through ToString and Convert.ToInt32. This takes any element whose
			// text is an integer, and any other text throws FormatException.
			if (featureContext.PreviousResponse != null && featureContext.PreviousResponse.RestoredIconsIndexes != null)
				previousRestoredIcons = featureContext.PreviousResponse.RestoredIconsIndexes
					.Select(o => Convert.ToInt32(o.ToString())).ToList();

			var currentRestoredIcons = featureContext.CurrentResponse.RestoredIconsIndexes
				.Select(o => Convert.ToInt32(o.ToString())).Where(o => !previousRestoredIcons.Contains(o));

			var dto = featureContext.CurrentResponse.Icons.Where(icon => currentRestoredIcons.Contains(icon.Position)).ToList();
		    
			// The unlocked game field count comes from the mode id selector, which is cast to
			// GrandSumoModeIdSelector here.
			var unlockedGameFields =  (_configuration.ReelsModeIdSelector as GrandSumoModeIdSelector).GetRealIndependentReelsModeId(featureContext.CurrentResponse);
			var isSuperMultiCoinGrab = IsSuperMultiCoinGrabRespin(featureContext.CurrentResponse);
			
		    return new GrandSumoIconsCGTwinkFeatureModelDto(dto, unlockedGameFields, isSuperMultiCoinGrab);
		}

		public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
		{
			// The model DTO also implements the view interface, so the same object is returned as
			// the view DTO.
			return (IFeatureViewDto)featureModelDto;
		}

		private bool IsSuperMultiCoinGrabRespin(SpinResponseEx currentResponse)
		{
			// The response counts as super multi when its respin mode is listed in
			// SuperMultiCoinGrabRespin.
			return _configuration.SuperMultiCoinGrabRespin.Contains(GrandSumoSpinUtils.GetRespinMode(currentResponse, _configuration));
		}
	}
}
