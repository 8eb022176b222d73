/*
 * Applies a respins reward after a bonus game. A BonusGameRespinsGiven bus message stores the
 * reward data. A later DoReward for the same bonus game sets the total bet to the combination win
 * amount and rewrites the RESPIN and FEATURE_MODE feature states of the current response. It then
 * runs the response through ResponseModifier and dispatches a BonusGameAwardedWithRepinsEventId
 * slot-state event. The stored data is cleared after use, so each message rewards at most once.
 */
using EventBus;
using Monosyne.Ext;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using System;
using System.Linq;


using Core.Controllers.Infra.Events;
using BonusGame.Api.Model.Dto;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;

namespace BRITEVEX.Machines.Slots.Components.BonusGame.Rewards
{
	public class BonusGameRespinsRewardComponent : SlotComponentBase, IBonusGameReward
	{
		private readonly IEventBusSubscriber _eventBusSubscriber;
		private IDisposable _subscriptionToken;
		private BonusRespinsRewardDataDto _respinsRewardDataDto;
		private readonly BetManager _betManager;

		public BonusGameRespinsRewardComponent(IEventBusSubscriber eventBusSubscriber, BetManager betManager)
		{
			_eventBusSubscriber = eventBusSubscriber;
			_betManager = betManager;
		}

		public void DoReward(BonusGameData bonusGameData)
		{
			// Does nothing without stored data, or when the bonus game differs from the one the
			// data belongs to.
			if(_respinsRewardDataDto == null || !bonusGameData.Equals(_respinsRewardDataDto.BonusGameData))
			{
				return;
			}

			SetBetValue(_respinsRewardDataDto.CombinationsWinAmount);
			// Feature states are rewritten before Modify so the modifier receives the new values.
			ModifyFeatureStates(CurrentResponse.FeatureStates);
			ResponseModifier.Modify(CurrentResponse, new ModifyResponseDto
			{
				ModifyFeatureData = new ModifyFeature(CurrentResponse.FeaturesTrigger, CurrentResponse.FeatureStates)
			});
			GameEnvironment.SlotEventDispatcher.Dispatch(new SlotStateBaseEvent("BonusGameAwardedWithRepinsEventId",
				CurrentResponse, PreviousResponse));

			// Clearing here makes a repeated DoReward for the same game do nothing until the next
			// message.
			_respinsRewardDataDto = null;
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			_subscriptionToken = _eventBusSubscriber.Subscribe<object>("BRITEVEX.BonusGame",
				"BonusGameRespinsGiven", OnBonusGameRespinsGiven);
		}

		protected override void OnDispose()
		{
			_subscriptionToken.DisposeIfNotNull();
			base.OnDispose();
		}

		private void OnBonusGameRespinsGiven(object data)
		{
			// A payload of another type throws InvalidCastException; a null payload leaves nothing
			// to reward.
			_respinsRewardDataDto = (BonusRespinsRewardDataDto)data;
		}

		private void ModifyFeatureStates(NreFeatureState[] featureStates)
		{
			var respinFeature = featureStates.FirstOrDefault(s => s.FeatureType == "RESPIN");

			if (respinFeature != null)
			{
				// The RESPIN values are replaced wholesale: COINS is reset to 0, and the counters
				// and win amounts come from the reward data.
				respinFeature.Values = new[]
				{
					new NreNameValueItem { name = "COINS", value = 0 },
					new NreNameValueItem { name = "TOTAL", value = _respinsRewardDataDto.Total },
					new NreNameValueItem { name = "CURRENT", value = _respinsRewardDataDto.Current },
					new NreNameValueItem { name = "COMBINATIONWINAMOUNT", value = _respinsRewardDataDto.CombinationsWinAmount },
					new NreNameValueItem { name = "EXTERNAL_GAME_COMBINATIONWINAMOUNT", value = _respinsRewardDataDto.ExternalGameCombinationAmounts },
				};
			}

			var featuresModeFeature = featureStates.FirstOrDefault(s => s.FeatureType == "FEATURE_MODE");
			
			if (featuresModeFeature != null)
			{
				// FEATURE_MODE keeps only the RespinMode value; a feature state of either type
				// that is absent is left alone.
				featuresModeFeature.Values = new[]
				{
					new NreNameValueItem { name = "RespinMode", value = _respinsRewardDataDto.RespinMode },
				};
			}
		}

		private void SetBetValue(double betValue)
		{
			// A value whose magnitude is below this tiny threshold, such as 0, leaves the current
			// bet in place.
			if(Math.Abs(betValue) < 0.00000999999974737875)
			{
				return;
			}

			_betManager.SetTotalBet(betValue);
		}
	}
}
