/*
 * Builds the repeat-win-amount feature model for one reel engine and handles two cases before the
 * base builder. An external bonus reward yields a model that carries the external combination win
 * amount of the RESPIN feature. A response with no fast cash icons on this game field yields an
 * empty fast cash model. Multiplier lookups are redirected for icons listed in
 * NoWinMultiplierIconIds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCashRepeatWinAmount;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Games.Game493;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FastCash;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.FastCash;

namespace BRITEVEX.Machines.Games.Game493.RepeatWin
{
	internal class GrizzlyKingFastCashRepeatWinAmountFeatureDataBuilder : FastCashRepeatWinAmountFeatureDataBuilder
	{
		public GrizzlyKingFastCashRepeatWinAmountFeatureDataBuilder(int reelEngineCount, int[] repeatWinAmountIconIndexes, params int[] iconIndexes)
				: base(reelEngineCount, repeatWinAmountIconIndexes, iconIndexes)
		{
		}

		public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
		{
			if (GrizzlyKingUtils.HasExternalBonusReward(featureContext.CurrentResponse))
			{
				// Reads the first number from the RESPIN feature's
				// EXTERNAL_GAME_COMBINATIONWINAMOUNT value, which must be a List<double>.
				double winAmount = ((List<double>)featureContext.CurrentResponse
					.FeatureStates.FirstOrDefault(s => s.FeatureType == "RESPIN")
					.Values
					.FirstOrDefault(value => value.name == "EXTERNAL_GAME_COMBINATIONWINAMOUNT").value).FirstOrDefault();

				var wtf = new FastCashRepeatWinAmountFeatureModelDto(0, winAmount, null);

				return wtf;
			}

			if (IsRestoringOfFirstSuperRespin(featureContext))
			{
				CurrentResponse = featureContext.CurrentResponse;
				// The response is stored on the builder before an empty model is built with zero
				// and no items.
				return CreateFastCashFeatureDto(0, new List<FastCashFeatureItemInfo>());
			}

			return base.CustomCalculateModelDto(featureContext);
		}

		protected override IReadOnlyList<double> GetMultipliers(int reelId, int iconId)
		{
			if (!GrizzlyKingConstants.NoWinMultiplierIconIds.ContainsKey(iconId))
			{
				return base.GetMultipliers(reelId, iconId);
			}

			// If the map paired icon 12 with icon 7, for example, multipliers for icon 12 would
			// come from icon 7's lookup on the same reel.
			int multiplierIconId = GrizzlyKingConstants.NoWinMultiplierIconIds[iconId];

			return base.GetMultipliers(reelId, multiplierIconId);
		}

		private bool IsRestoringOfFirstSuperRespin(IResponseFeatureContext featureContext)
		{
			// True when none of this game field's icons is a fast cash icon; Array.IndexOf returns
			// -1 for an id that is absent.
			return !featureContext.CurrentResponse.Icons
				.Where(icon => icon.GameFieldIndex == GameFieldIndex)
				.Any(icon => Array.IndexOf(FastCashIconIndexes, icon.IconId) > -1); 
		}
	}
}
