/*
 * Applies a respins reward that the bonus game grants to the current spin response, in two steps.
 * The "BonusGameRespinsGiven" event first stores the reward data. A later DoReward call whose
 * BonusGameData equals the stored data sets the total bet, adds sticky icons on start-game
 * responses and rewrites the RESPIN and FEATURE_MODE feature states. It then modifies the response
 * with the feature data and the coin-grab start positions, dispatches a slot-state event and
 * publishes an engine change. Finally it resumes the state machine and clears the stored data, so
 * each stored reward is applied at most once.
 */
using System.Linq;
using BonusGame.Api.Model.Dto;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Games.Game502.Slot.CoinsGrab;
using BRITEVEX.Machines.Games.Game502.Slot.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using BRITEVEX.SlotEventDispatcher;
using System;

namespace BRITEVEX.Machines.Games.Game502.Slot.Components
{
    public class SweetToothBonusGameRespinsRewardComponent : SlotComponentBase, IBonusGameReward
    {
        private readonly IEventBusService _eventBusService;
        private readonly BetManager _betManager;
        private IDisposable _subscriptionToken;
        /// <summary>
        /// Null while no reward is pending; set by the bus event and cleared at the end of
        /// DoReward.
        /// </summary>
        private BonusRespinsRewardDataDto _respinsRewardDataDto;
        private readonly SweetToothValuesCalculator _valuesCalculator;

        private static readonly XLog.Logger Logger = XLog.LogManager.Default.GetLogger("SweetToothBonusGameRespinsRewardComponent", null);
        private const string ChangeEngineTopic = "SweetToothFactoryChangeEngineTopic";
        private const string ChangeEngineEvent = "SweetToothFactoryChangeEngineEvent";

        public SweetToothBonusGameRespinsRewardComponent(IEventBusService eventBusService, BetManager betManager)
        {
            _eventBusService = eventBusService;
            _betManager = betManager;
            _valuesCalculator = new SweetToothValuesCalculator();
        }

        public void DoReward(BonusGameData bonusGameData)
        {
            // A call with no pending reward or for a different bonus game does nothing, and the
            // state machine is not resumed.
            if (_respinsRewardDataDto is null || !bonusGameData.Equals(_respinsRewardDataDto.BonusGameData))
            {
                return;
            }

            RespinIconsDto[] newStickyIcons = _valuesCalculator.ReadNewStickyIconsFromResponse(CurrentResponse);
            // Positions are boxed into an object array because ModifyCoinGrabStart takes objects.
            var initialPositions = GetInitialPositions(newStickyIcons).Cast<object>().ToArray();

            // The total bet becomes the combinations win amount, unless that amount is effectively
            // zero.
            SetBetValue(_respinsRewardDataDto.CombinationsWinAmount);
        
            if (CurrentResponse.Spin.IsStartGame)
            {
                _valuesCalculator.AddStickyIconsToViewReels(CurrentResponse, newStickyIcons);
            }

            // The feature states are edited in place before ModifyFeature is built, so the
            // modification carries the rewritten values.
            ModifyFeatureStates(CurrentResponse.FeatureStates);

            var modifyResponse = new ModifyResponseDto
            {
                ModifyFeatureData = new ModifyFeature(CurrentResponse.FeaturesTrigger, CurrentResponse.FeatureStates),
                ModifyCoinGrabStartData = new ModifyCoinGrabStart(initialPositions)
            };

            ResponseModifier.Modify(CurrentResponse, modifyResponse);
            GameEnvironment.SlotEventDispatcher.Dispatch(new SlotStateBaseEvent("BonusGameAwardedWithRepinsEventId", CurrentResponse, PreviousResponse));
            Logger.Log(XLog.LogLevel.Info, "Rebuilding all features for Coin Grab from SweetToothStartCoinsGrabFromBonusGameReward");
            _eventBusService.PublishSimple(ChangeEngineTopic, ChangeEngineEvent);
            // Resuming comes after the response is modified and the event dispatched, so later
            // states see the rewarded response.
            StateMachine.Resume();
            // Clearing the data makes a second DoReward with the same data a no-op.
            _respinsRewardDataDto = null;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The token is disposed in OnDispose.
            _subscriptionToken = _eventBusService.Subscribe<object>("BRITEVEX.BonusGame", "BonusGameRespinsGiven", OnBonusGameRespinsGiven);
        }

        protected override void OnDispose()
        {
            _subscriptionToken.DisposeIfNotNull();
            base.OnDispose();
        }

        private int[] GetInitialPositions(RespinIconsDto[] respinIconsDtos)
        {
            return respinIconsDtos.Select(icon => icon.Position).ToArray();
        }

        private void OnBonusGameRespinsGiven(object data)
        {
            // Direct cast: a payload of another type throws InvalidCastException, and null clears
            // the pending reward.
            _respinsRewardDataDto = (BonusRespinsRewardDataDto) data;
        }

        private void ModifyFeatureStates(NreFeatureState[] featureStates)
        {
            // Only the first RESPIN state is changed, and its values are replaced wholesale, with
            // COINS reset to 0.
            NreFeatureState stateToModify = featureStates.FirstOrDefault(s => s.FeatureType == "RESPIN");
            if (stateToModify != null)
            {
                stateToModify.Values = new []
                {
                    new NreNameValueItem()
                    {
                        name = "COINS", value = 0
                    },
                    new NreNameValueItem()
                    {
                        name = "TOTAL", value = _respinsRewardDataDto.Total
                    },
                    new NreNameValueItem()
                    {
                        name = "CURRENT", value = _respinsRewardDataDto.Current
                    },
                    new NreNameValueItem()
                    {
                        name = "COMBINATIONWINAMOUNT", value = _respinsRewardDataDto.CombinationsWinAmount
                    },
                    new NreNameValueItem()
                    {
                        name = "EXTERNAL_GAME_COMBINATIONWINAMOUNT", value = _respinsRewardDataDto.ExternalGameCombinationAmounts
                    }
                };
            }

            // The FEATURE_MODE values become a single RespinMode entry; if neither feature type is
            // present, no state changes.
            stateToModify = featureStates.FirstOrDefault(s => s.FeatureType == "FEATURE_MODE");
            if (stateToModify != null)
            {
                stateToModify.Values = new NreNameValueItem[]
                {
                    new NreNameValueItem()
                    {
                        name = "RespinMode", value = _respinsRewardDataDto.RespinMode
                    }
                };
            }
        }
        
        private void SetBetValue(double betValue)
        {
            // The absolute value is tested, so 0 and 0.000001 leave the bet untouched while -5 or
            // 2.5 are applied.
            if (Math.Abs(betValue) < 0.00001f)
            {
                return;
            }

            _betManager.SetTotalBet(betValue);
        }
    }
}
