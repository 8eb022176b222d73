/*
 * Converts service DTOs and message payloads into feature models, and throws
 * CasinoGuardInvalidDtoException on null or malformed input. Second counts become absolute UTC
 * times by adding them to the injected clock's UtcNow, so each result depends on the moment the
 * builder runs. Every reward list passes through BuildRewards, which returns an empty array for
 * null or empty input. Card rewards are built locally, and all other SKUs are handed to the SKU
 * data builder. Rule engine progress arrives as two JSON strings that are deserialized separately
 * and then merged.
 */
using System;
using System.Linq;
using Monosyne.Ext;
using Newtonsoft.Json;
using SF.Common.Model;
using SF.Common.Time;
using SF.Common.Utils;
using BRITEVEX.CasinoGuard.Dto.MessagePayload;
using BRITEVEX.CasinoGuard.Dto.Service;
using BRITEVEX.CasinoGuard.Exception;
using BRITEVEX.CasinoGuard.Raid.Model;
using BRITEVEX.SkuHandler.API.Builder;
using BRITEVEX.SkuHandler.API.Model.Data;

namespace BRITEVEX.CasinoGuard.Model.Builder
{
	public class CasinoGuardModelBuilder : ICasinoGuardModelBuilder
	{
		private readonly ISkuDataBuilder _skuBuilder;
		private readonly IDateTimeService _dateTimeService;

        public CasinoGuardModelBuilder(ISkuDataBuilder skuBuilder, IDateTimeService dateTimeService)
		{
            _skuBuilder = skuBuilder;
            _dateTimeService = dateTimeService;
        }

		public CasinoGuardStartModel BuildStartModel(CasinoGuardChallengeStartPayload startPayload, CasinoGuardChallengeStatusDto statusDto)
		{
			if (startPayload == null)
			{
				throw new CasinoGuardInvalidDtoException("Challenge start payload is null");
			}

			if (statusDto == null)
			{
				throw new CasinoGuardInvalidDtoException("Challenge status dto is null");
			}

			// Second counts become absolute UTC times: a timeLeftSec of 3600 read at 12:00 UTC
			// gives an end time of 13:00 UTC.
			var endTime = _dateTimeService.UtcNow() + TimeSpan.FromSeconds(statusDto.timeLeftSec);
			var nextRaidTime = _dateTimeService.UtcNow() + TimeSpan.FromSeconds(statusDto.nextRaidInSec);
			// A missing booster means zero boosted spins rather than an error.
			var boosterSpins = statusDto.booster != null ? statusDto.booster.remainingSpins : 0;
			
			// A null lastRaidIndex is stored as -1. The start model keeps the raw timeLeftSec next
			// to the computed end time.
			return new CasinoGuardStartModel(startPayload.assetId, statusDto.timeLeftSec,
				new CasinoGuardChallengeModel(statusDto.id, statusDto.jarCount, statusDto.currentJarIndex,
					statusDto.barSize, statusDto.barProgress, statusDto.minBet, statusDto.betMultiplier,
					statusDto.lastRaidIndex ?? -1, boosterSpins,
					endTime, nextRaidTime, BuildRewards(statusDto.currentRewards), BuildRaidUpdatesModel(statusDto.raidUpdates)));
		}

		/// <summary>
		/// Builds the same challenge model as BuildStartModel, with the same time, booster and raid
		/// index handling, but needs only the status DTO.
		/// </summary>
		public CasinoGuardChallengeModel BuildStatusModel(CasinoGuardChallengeStatusDto statusDto)
		{
			if (statusDto == null)
			{
				throw new CasinoGuardInvalidDtoException("Challenge status dto is null");
			}

			var endTime = _dateTimeService.UtcNow() + TimeSpan.FromSeconds(statusDto.timeLeftSec);
			var nextRaidTime = _dateTimeService.UtcNow() + TimeSpan.FromSeconds(statusDto.nextRaidInSec);
			var boosterSpins = statusDto.booster != null ? statusDto.booster.remainingSpins : 0;

			return new CasinoGuardChallengeModel(statusDto.id, statusDto.jarCount, statusDto.currentJarIndex,
				statusDto.barSize, statusDto.barProgress, statusDto.minBet, statusDto.betMultiplier,
				statusDto.lastRaidIndex ?? -1, boosterSpins,
				endTime, nextRaidTime, BuildRewards(statusDto.currentRewards), BuildRaidUpdatesModel(statusDto.raidUpdates));
		}

		/// <summary>
		/// Rewards may come back as an empty array. The deluxe offer is null when it is absent, but
		/// the call throws when the offer is present with empty data.
		/// </summary>
		public CasinoGuardCompleteModel BuildCompleteModel(CasinoGuardChallengeCompletePayload challengeCompletePayload)
		{
			if (challengeCompletePayload == null)
			{
				throw new CasinoGuardInvalidDtoException("Complete challenge payload is null");
			}

			return new CasinoGuardCompleteModel(challengeCompletePayload.assetId, BuildRewards(challengeCompletePayload.rewards), BuildDeluxeOffer(challengeCompletePayload.deluxeOffer));
		}

		/// <summary>
		/// A JsonException from either string is rethrown as CasinoGuardInvalidDtoException,
		/// carrying the raw JSON text and the parser message.
		/// </summary>
		public CasinoGuardProgressModel ParseProgressMessage(CasinoGuardRuleEnginePayload ruleEnginePayload)
		{
			if (ruleEnginePayload == null)
			{
				throw new CasinoGuardInvalidDtoException("Failed to parse rule engine progress message");
			}

			// userState and goal must both be present before deserializing.
			if (string.IsNullOrEmpty(ruleEnginePayload.userState))
			{
				throw new CasinoGuardInvalidDtoException("No user state data found in rule engine progress message");
			}

			if (string.IsNullOrEmpty(ruleEnginePayload.goal))
			{
				throw new CasinoGuardInvalidDtoException("No goal data found in rule engine progress message");
			}

			CasinoGuardProgressStateDto progressDto;
			CasinoGuardProgressGoalDto progressGoalDto;

			try
			{
				progressDto = JsonConvert.DeserializeObject<CasinoGuardProgressStateDto>(ruleEnginePayload.userState);
			}
			catch (JsonException e)
			{
				throw new CasinoGuardInvalidDtoException($"Can't deserialize ruleEnginePayload.userState object " +
					$"{ruleEnginePayload.userState} with: " + e.Message);
			}

			try
			{
				progressGoalDto = JsonConvert.DeserializeObject<CasinoGuardProgressGoalDto>(ruleEnginePayload.goal);
			}
			catch (JsonException e)
			{
				throw new CasinoGuardInvalidDtoException($"Can't deserialize ruleEnginePayload.goal object " +
					$"{ruleEnginePayload.goal} with: " + e.Message);
			}

			// The jar index and bar values come from the user state alone; the boosted spin count
			// combines the state with the goal.
			return new CasinoGuardProgressModel(progressDto.currentJarIndex, progressDto.barSize,
				progressDto.barProgress, GetBoostedSpinsCount(progressDto, progressGoalDto));
		}

		/// <summary>
		/// Returns zero when the goal has no booster. When the goal booster's id differs from the
		/// state's boosterId, it returns the goal's full spinCount, and otherwise the state's
		/// remaining spins. Example: a goal booster "b2" with 10 spins and a state boosterId "b1"
		/// gives 10; if the state holds "b2" with 3 remaining, the result is 3.
		/// </summary>
		private int GetBoostedSpinsCount(CasinoGuardProgressStateDto progressDto, CasinoGuardProgressGoalDto progressGoalDto)
		{
			if (progressGoalDto.booster == null)
			{
				return 0;
			}

			if (progressGoalDto.booster.id != progressDto.boosterId)
			{
				return progressGoalDto.booster.spinCount;
			}

			return progressDto.remainingBoostedSpins;
		}

		public CasinoGuardRaidModel BuildRaidModel(CasinoGuardTriggerRaidDto raidDto)
		{
			if (raidDto == null)
			{
				throw new CasinoGuardInvalidDtoException("Raid trigger payload is null");
			}

			// The next raid time is fixed relative to the clock at build time.
			var nextRaidTime = _dateTimeService.UtcNow() + TimeSpan.FromSeconds(raidDto.nextRaidInSec);


			var raidType = CasinoGuardRaidType.None;
			var stolenRewardsEmpty = raidDto.stolenRewards.IsNullOrEmpty();
			var lastSeenRewardsEmpty = raidDto.lastSeenRewards.IsNullOrEmpty();
			// The raid is Full when stolen and last-seen rewards are both non-empty. Otherwise a
			// usedJars of 0 gives None and a positive count gives Failed, and a negative count
			// keeps the initial None. Example: no stolen rewards and usedJars 2 give Failed.
			if (!stolenRewardsEmpty && !lastSeenRewardsEmpty)
			{
				raidType = CasinoGuardRaidType.Full;
			}
			else if (raidDto.usedJars == 0)
			{
				raidType = CasinoGuardRaidType.None;
			}
			else if (raidDto.usedJars > 0)
			{
				raidType = CasinoGuardRaidType.Failed;
			}

			return new CasinoGuardRaidModel(raidDto.challengeId, raidDto.lastRaidIndex, raidDto.usedJars, raidType,
				BuildRewards(raidDto.lastSeenRewards), BuildRewards(raidDto.stolenRewards), BuildRewards(raidDto.currentRewards), nextRaidTime);
		}

		/// <summary>
		/// Null raid updates stay null, so the challenge model's TryGetRaidUpdateModel reports that
		/// there are none.
		/// </summary>
		private CasinoGuardRaidUpdatesModel BuildRaidUpdatesModel(CasinoGuardRaidUpdatesDto dto)
		{
			return dto == null ? null : new CasinoGuardRaidUpdatesModel(BuildRewards(dto.lastSeenRewards), dto.usedJars);
		}
		
		/// <summary>
		/// Null or empty input yields an empty array, so this method's callers never receive null
		/// reward arrays.
		/// </summary>
		private CasinoGuardRewardModel[] BuildRewards(CasinoGuardChallengeRewardDto[] rewards)
		{
			if (!rewards.IsNullOrEmpty())
			{
				return rewards.Select(BuildReward).ToArray();
			}

			return Array.Empty<CasinoGuardRewardModel>();
		}
		
		private CasinoGuardRewardModel BuildReward(CasinoGuardChallengeRewardDto dto)
		{
			// Card rewards are built here from the card fields of dto.data. Every other SKU is
			// passed, by its string form and with the same data, to the SKU data builder.
			var skuDataModelBase = dto.skuId == SkuId.Card
				? (SkuDataModelBase)new CasinoGuardCardRewardModel(dto.data.cardRareness, dto.data.cardTypeName, dto.data.cardCount)
				: _skuBuilder.BuildSkuData(dto.skuId.ToStringSku(), dto.data);
			return new CasinoGuardRewardModel(dto.skuId, skuDataModelBase, dto.bonusId);
		}
		
		private CasinoGuardDeluxeOfferModel BuildDeluxeOffer(CasinoGuardDeluxeOfferDto dto)
		{
			if (dto == null)
			{
				return null;
			}
			// Zero jars together with a multiplier that IsInsignificant(0.01) accepts count as
			// empty data and are rejected. An absent offer is not rejected; it returns null above.
			if (dto.jars == 0 && dto.multiplier.IsInsignificant(0.01))
			{
				throw new CasinoGuardInvalidDtoException("Empty Deluxe Offer data");
			}

			return new CasinoGuardDeluxeOfferModel(dto.jars, dto.multiplier);
		}
	}
}
