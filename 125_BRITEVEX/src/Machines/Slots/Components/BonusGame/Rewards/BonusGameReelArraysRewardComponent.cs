/*
 * Applies a reel-arrays reward by setting the game fields of the current spin response. The
 * subscription stores the latest BonusGameReelsArrayGiven payload, which has the same type as the
 * free-spins reward. The manager calls DoReward when the bonus ends, and it acts only when the
 * ended bonus equals the payload's bonus. DoReward sends a single GAME_FIELDS_FEATURE state with
 * no triggers, dispatches an award event and clears the payload, so the reward applies once.
 */
using BonusGame.Api.Model.Dto;
using EventBus;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.BonusGame.Common;
using Core.Utils;
using System;
using Monosyne.Ext;
using Newtonsoft.Json.Linq;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using Core.Controllers.Views.Contracts;
using Monosyne.Components;
// using Array = Core.Utils.Array; (the program holds only the generic Core.Utils.Array<T>; the alias is not used here)

namespace BRITEVEX.Machines.Slots.Components.BonusGame.Rewards
{
    public class BonusGameReelArraysRewardComponent : SlotComponentBase, IBonusGameReward
    {
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private IDisposable _subscriptionToken;
        private BonusFreeSpinsRewardDataDto _freeSpinsRewardDataDto;

        public BonusGameReelArraysRewardComponent(IEventBusSubscriber eventBusSubscriber)
        {
            _eventBusSubscriber = eventBusSubscriber;
        }

        public void DoReward(BonusGameData bonusGameData)
        {
            // Uses Equals rather than the IsCompatible check used by the free-spins reward, so the
            // bonus data must match exactly.
            if (_freeSpinsRewardDataDto == null || !bonusGameData.Equals(_freeSpinsRewardDataDto.BonusGameData)) return;

            var current = CurrentResponse;
            var modifyResponseDto = new ModifyResponseDto();
            // Sends only the game fields state and an empty trigger array.
            modifyResponseDto.ModifyFeatureData = new ModifyFeature(
                Array<NreFeaturesTrigger>.Empty, new[]
                {
                    BuildGameFieldsFeatureState(_freeSpinsRewardDataDto.FreeSpinMode, _freeSpinsRewardDataDto.GameFields)
                });

            ResponseModifier.Modify(current, modifyResponseDto);

            GameEnvironment.SlotEventDispatcher.Dispatch(new SlotStateBaseEvent("BonusGameAwardedWithRewardEventId", CurrentResponse, PreviousResponse));

            _freeSpinsRewardDataDto = null;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _subscriptionToken = _eventBusSubscriber.Subscribe<object>("BRITEVEX.BonusGame", "BonusGameReelsArrayGiven", OnBonusGameReelArraysGiven);
        }

        protected override void OnDispose()
        {
            _subscriptionToken.DisposeIfNotNull();
            base.OnDispose();
        }

        private NreFeatureState BuildGameFieldsFeatureState(int id, int[] gameFields)
        {
            var featureState = new NreFeatureState();

            // The feature id is taken from the payload's FreeSpinMode.
            featureState.FeatureId = id;
            featureState.FeatureType = "GAME_FIELDS_FEATURE";
            featureState.Values = new[]
            {
                new NreNameValueItem { name = "GAME_FIELDS", value = JArray.FromObject(gameFields) }
            };

            return featureState;
        }

        private void OnBonusGameReelArraysGiven(object data)
        {
            // The as cast yields null for a payload of another type, which also discards any
            // reward still pending.
            _freeSpinsRewardDataDto = data as BonusFreeSpinsRewardDataDto;
        }
    }
}
