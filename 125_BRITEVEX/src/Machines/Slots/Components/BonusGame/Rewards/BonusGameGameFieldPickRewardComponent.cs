/*
 * Applies a game-field-pick reward to the current spin response. The subscription stores the
 * latest BonusGameGameFieldPickGiven payload. The manager calls DoReward when the bonus ends, and
 * it acts only when the ended bonus equals the payload's bonus. For each pick, DoReward resets
 * that field's progressive feature to a fresh one sized by the pick's spins and adds a golden
 * icons state. The combined list goes to ResponseModifier with no triggers, an award event is
 * dispatched, and the payload is cleared.
 */
using BonusGame.Api.Model.Dto;
using EventBus;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.BonusGame.Common;
using Core.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using Linq.Extras;
using Monosyne.Ext;
using Newtonsoft.Json.Linq;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using Core.Controllers.Views.Contracts;
using Monosyne.Components;
// using Array = Core.Utils.Array; (the program holds only the generic Core.Utils.Array<T>; the alias is not used here)

namespace BRITEVEX.Machines.Slots.Components.BonusGame.Rewards
{
    public class BonusGameGameFieldPickRewardComponent : SlotComponentBase, IBonusGameReward
    {
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private IDisposable _subscriptionToken;
        private BonusGameFieldPickRewardDataDto _gameFieldPickRewardDataDto;

        public BonusGameGameFieldPickRewardComponent(IEventBusSubscriber eventBusSubscriber)
        {
            _eventBusSubscriber = eventBusSubscriber;
        }

        public void DoReward(BonusGameData bonusGameData)
        {
            if (_gameFieldPickRewardDataDto == null || !bonusGameData.Equals(_gameFieldPickRewardDataDto.BonusGameData)) return;

            // Copies the states into a list so golden icons entries can be appended without
            // resizing the response's array.
            var featureStates = new List<NreFeatureState>();
            featureStates.AddRange(CurrentResponse.FeatureStates);

            // Each pick replaces one progressive state and appends one golden icons state. Two
            // picks with the same id therefore add two golden icons entries.
            foreach (var bonusGameFieldPickInfo in _gameFieldPickRewardDataDto.BonusGameFieldPickInfos)
            {
                ReplaceProgressiveFeatureState(bonusGameFieldPickInfo, featureStates);

                // Add golden icons feature state for the picked game field
                featureStates.Add(BuildGoldenIconsFeatureState(bonusGameFieldPickInfo.Id, bonusGameFieldPickInfo.GoldenIcons));
            }

            // Sends the full state list with an empty trigger array, so only feature states are
            // changed.
            ResponseModifier.Modify(
                CurrentResponse,
                new ModifyResponseDto
                {
                    ModifyFeatureData = new ModifyFeature(
                        Array<NreFeaturesTrigger>.Empty,
                        featureStates.ToArray())
                });

            GameEnvironment.SlotEventDispatcher.Dispatch(new SlotStateBaseEvent("BonusGameAwardedWithRewardEventId", CurrentResponse, PreviousResponse));

            _gameFieldPickRewardDataDto = null;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _subscriptionToken = _eventBusSubscriber.Subscribe<object>("BRITEVEX.BonusGame", "BonusGameGameFieldPickGiven", OnBonusGameGameFieldPickGiven);
        }

        protected override void OnDispose()
        {
            _subscriptionToken.DisposeIfNotNull();
            base.OnDispose();
        }

        private void ReplaceProgressiveFeatureState(BonusGameFieldPickInfo bonusGameFieldPickInfo, IList<NreFeatureState> featureStates)
        {
            // Finds the progressive state whose FeatureId equals the pick's id.
            var progressiveFeatureIndex = featureStates.IndexOf(x => x.FeatureType == "PROGRESSIVE_FEATURE" && x.FeatureId == bonusGameFieldPickInfo.Id);
            // Replaces the state at the same position, so the order of states is kept.
            featureStates[progressiveFeatureIndex] = BuildProgressiveFeatureState(bonusGameFieldPickInfo.Id, bonusGameFieldPickInfo.Spins);
        }

        private void OnBonusGameGameFieldPickGiven(object gameFieldPickRewardDataDto)
        {
            // A later payload overwrites an unused earlier one. The direct cast throws
            // InvalidCastException on another type.
            _gameFieldPickRewardDataDto = (BonusGameFieldPickRewardDataDto)gameFieldPickRewardDataDto;
        }

        /// <summary>
        /// For example, id 3 with 10 spins gives PROGRESS 0 of PROGRESS_SIZE 10, active now and
        /// next, with a prize pool of 0.0.
        /// </summary>
        private NreFeatureState BuildProgressiveFeatureState(int id, int spins)
        {
            var featureState = new NreFeatureState();
            featureState.FeatureId = id;
            featureState.FeatureType = "PROGRESSIVE_FEATURE";
            featureState.Values = new[]
            {
                new NreNameValueItem { name = "PROGRESS", value = 0 },
                new NreNameValueItem { name = "PROGRESS_SIZE", value = spins },
                new NreNameValueItem { name = "IS_ACTIVE", value = true },
                new NreNameValueItem { name = "NEXT_ACTIVE", value = true },
                new NreNameValueItem { name = "PRIZE_POOL", value = 0.0 }
            };

            return featureState;
        }

        private NreFeatureState BuildGoldenIconsFeatureState(int id, int[] goldenIcons)
        {
            var featureState = new NreFeatureState();

            featureState.FeatureId = id;
            featureState.FeatureType = "GOLDEN_ICONS";
            featureState.Values = new[]
            {
                new NreNameValueItem { name = "ICONS", value = JArray.FromObject(goldenIcons) }
            };

            return featureState;
        }
    }
}
