/*
 * Applies a free-spins reward from a bonus game to the current spin response. The subscription
 * stores the latest BonusGameFreeSpinsGiven payload, and the manager calls DoReward when the bonus
 * ends. DoReward builds an add or replace free-spin change, applies it through ResponseModifier,
 * and sets the bet. It then patches the game fields and the feature of type _featureTypeToModify,
 * sends the feature data again, and dispatches an award event. A total bet from the bonus is also
 * applied once more when the state machine enters BeginFreeSpins, which is hooked only between
 * OnStart and OnStop.
 */
using BonusGame.Api.Model.Dto;
using EventBus;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Models.MetaData;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.SlotEngine.Builders;
using Math = System.Math;
using System;
using Monosyne.Ext;
using Newtonsoft.Json.Linq;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using Core.Controllers.Views.Contracts;
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common;
using Monosyne.Components;

namespace BRITEVEX.Machines.Slots.Components.BonusGame.Rewards
{
    public class BonusGameFreeSpinsRewardComponent : SlotComponentBase, IBonusGameReward
    {
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly DataBuilder _artEngineBuilder;
        private readonly BetManager _betManager;
        private IDisposable _subscriptionToken;
        private BonusFreeSpinsRewardDataDto _freeSpinsRewardDataDto;
        private double _totalBetFromBonus;
        /// <summary>
        /// Feature type that receives the external combination win amounts. It can be changed
        /// through SetFeatureTypeToModify.
        /// </summary>
        private string _featureTypeToModify = "RESPIN";

        public BonusGameFreeSpinsRewardComponent(IEventBusSubscriber eventBusSubscriber, BetManager betManager, DataBuilder artEngineBuilder = null)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _betManager = betManager;
            _artEngineBuilder = artEngineBuilder;
        }

        public void SetFeatureTypeToModify(string value)
        {
            _featureTypeToModify = value;
        }

        public void DoReward(BonusGameData bonusGameData)
        {
            // Matches with IsCompatible rather than Equals. A missing payload or a payload for
            // another bonus leaves the response untouched.
            if (_freeSpinsRewardDataDto == null || !bonusGameData.IsCompatible(_freeSpinsRewardDataDto.BonusGameData)) return;

            // Adds the bonus's initial win to the response's, for example 10 + 5 = 15. Only the
            // add path uses this sum; the replace path takes the payload's own InitialFsWinAmount.
            double initialWinAmount = CurrentResponse.InitialFsWinAmount + _freeSpinsRewardDataDto.InitialFsWinAmount;

            // FreeSpinsAmount is passed as the external game won amount.
            var modifyResponseDto = CreateModifyResponseDto(initialWinAmount, _freeSpinsRewardDataDto.FreeSpinsAmount);
            ResponseModifier.Modify(CurrentResponse, modifyResponseDto);
            // The builder is optional, because the constructor defaults it to null, and is skipped
            // when absent.
            _artEngineBuilder?.UpdatedCurrentAfterModify(CurrentResponse);

            // The bet is set after the response is modified.
            SetTotalBet(_freeSpinsRewardDataDto.BetValue, _freeSpinsRewardDataDto.TotalBetValue);

            var gameFields = CurrentResponse.GetFeatureState("GAME_FIELDS_FEATURE");
            // Only the first value of GAME_FIELDS_FEATURE is overwritten, and only when the
            // payload has fields and the response has that feature.
            if (!_freeSpinsRewardDataDto.GameFields.IsNullOrEmpty() && gameFields != null)
            {
                gameFields.Values[0] = new NreNameValueItem { name = "GAME_FIELDS", value = new JArray(_freeSpinsRewardDataDto.GameFields) };
            }

            // Changes the feature state array in place; the next Modify call sends it back
            // together with the triggers.
            ModifyFeatureStates(CurrentResponse.FeatureStates);

            ResponseModifier.Modify(CurrentResponse, new ModifyResponseDto
            {
                ModifyFeatureData = new ModifyFeature(CurrentResponse.FeaturesTrigger, CurrentResponse.FeatureStates)
            });

            GameEnvironment.SlotEventDispatcher.Dispatch(new SlotStateBaseEvent("BonusGameAwardedWithFreeSpinsEventId", CurrentResponse, PreviousResponse));

            // Cleared so the reward is applied only once.
            _freeSpinsRewardDataDto = null;
        }

        private void ModifyFeatureStates(NreFeatureState[] featureStates)
        {
            // Only the first feature of the configured type is extended; if none exists, nothing
            // is added.
            NreFeatureState freeSpinFeature = featureStates.FirstOrDefault(s => s.FeatureType == _featureTypeToModify);
            if (freeSpinFeature != null)
            {
                var freeSpinFeatureValues = freeSpinFeature.Values;
                // Grows the values by one slot while keeping the existing items. For example, 3
                // values become 4, with the new item at index 3.
                int index = freeSpinFeatureValues.Length;
                int newSize = index + 1;
                NreNameValueItem[] arrNameValueItems = new NreNameValueItem[newSize];
                for (int i = 0; i < index; ++i)
                {
                    arrNameValueItems[i] = freeSpinFeatureValues[i];
                }

                arrNameValueItems[newSize - 1] = new NreNameValueItem { name = "EXTERNAL_GAME_COMBINATIONWINAMOUNT", value = _freeSpinsRewardDataDto.ExternalGameCombinationAmounts };
                freeSpinFeature.Values = arrNameValueItems;
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _subscriptionToken = _eventBusSubscriber.Subscribe<object>("BRITEVEX.BonusGame", "BonusGameFreeSpinsGiven", OnBonusGameFreeSpinsGiven);
        }

        protected override void OnStart()
        {
            StateMachine.BeginFreeSpins.ParamedEntered += UpdateSmartTotalBetFromBonus;
        }

        protected override void OnStop()
        {
            StateMachine.BeginFreeSpins.ParamedEntered -= UpdateSmartTotalBetFromBonus;
        }

        protected override void OnDispose()
        {
            _subscriptionToken.DisposeIfNotNull();
            base.OnDispose();
        }

        private ModifyResponseDto CreateModifyResponseDto(double initialWinAmount, double externalGameWonAmout = 0)
        {
            var modifyResponseDto = new ModifyResponseDto();
            // Any other reward type leaves ModifyFreeSpinData unset, so the first Modify call gets
            // an empty change.
            switch (_freeSpinsRewardDataDto.BonusFsRewardType)
            {
                case BonusFreeSpinsRewardDataTypes.AddFreeSpins:
                    // The add path carries the summed initial win, the response's current
                    // free-spin amount and the multiplier.
                    modifyResponseDto.ModifyFreeSpinData = new ModifyFreeSpin(_freeSpinsRewardDataDto.FreeSpins, _freeSpinsRewardDataDto.FreeSpinMode, initialWinAmount, CurrentResponse.FreeSpinsAmount, externalGameWonAmout, _freeSpinsRewardDataDto.Multiplier);
                    break;

                case BonusFreeSpinsRewardDataTypes.ReplaceFreeSpins:
                    // The replace path carries the payload's own initial win and free-spin amount,
                    // with no multiplier.
                    modifyResponseDto.ModifyFreeSpinData = new ReplaceFreeSpins(_freeSpinsRewardDataDto.FreeSpins, _freeSpinsRewardDataDto.FreeSpinMode, _freeSpinsRewardDataDto.InitialFsWinAmount, _freeSpinsRewardDataDto.FreeSpinsAmount, externalGameWonAmout);
                    break;
            }

            return modifyResponseDto;
        }

        private void SetTotalBet(double betValue, double totalBet)
        {
            // A non-zero total bet (over 1e-5 in magnitude) wins and is remembered for
            // BeginFreeSpins. Otherwise a non-zero bet value is scaled by MaxLines and not
            // remembered, for example 0.5 × 20 = 10. If both are zero, the bet is left alone.
            if (Math.Abs(totalBet) > 1e-5f)
            {
                _betManager.SetTotalBet(totalBet);
                _totalBetFromBonus = totalBet;
                return;
            }

            if (Math.Abs(betValue) > 1e-5f)
            {
                _betManager.SetTotalBet(_betManager.MaxLines * betValue);
            }
        }

        private void UpdateSmartTotalBetFromBonus(SpinResponseEx current, SpinResponseEx previous)
        {
            // Reapplies the remembered total once and then resets it. Only positive values pass
            // this check.
            if (_totalBetFromBonus > 1e-5f)
            {
                _betManager.SetTotalBet(_totalBetFromBonus);
                _totalBetFromBonus = 0;
            }
        }

        private void OnBonusGameFreeSpinsGiven(object data)
        {
            // A later payload overwrites an unused earlier one. The direct cast throws
            // InvalidCastException on another type.
            _freeSpinsRewardDataDto = (BonusFreeSpinsRewardDataDto)data;
        }
    }
}
