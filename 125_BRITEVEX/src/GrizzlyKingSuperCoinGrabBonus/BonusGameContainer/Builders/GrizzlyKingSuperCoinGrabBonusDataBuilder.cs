/*
 * Turns bonus-game API responses into this bonus's start and click models. The info JSON of the
 * preview's first reward becomes the start model. The play step reads values back out of the start
 * model, publishes a tracking event built from them on the event bus, and wraps a re-spins reward
 * DTO in a click model marked End. The play response itself is not read.
 */
using System.Linq;
using EventBus;
using Newtonsoft.Json;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.GrizzlyKingSuperCoinGrabBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using System;
using Newtonsoft.Json.Linq;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.GrizzlyKingSuperCoinGrabBonus.Contracts;

namespace BRITEVEX.GrizzlyKingSuperCoinGrabBonus.BonusGameContainer.Builders {
    /// <inheritdoc />
    public class GrizzlyKingSuperCoinGrabBonusDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto,
        GrizzlyKingSuperCoinGrabBonusStartModel, GrizzlyKingSuperCoinGrabBonusClickModel> {
        /// <summary>
        /// Report data of the bonus being played, used for both the tracking event and the reward
        /// DTO.
        /// </summary>
        private readonly BonusGameData _bonusGameData;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly int _miniGameId;

        public GrizzlyKingSuperCoinGrabBonusDataBuilder(BonusGameData bonusGameData, IEventBusPublisher eventBusPublisher, int miniGameId) {
            _bonusGameData = bonusGameData;
            _eventBusPublisher = eventBusPublisher;
            _miniGameId = miniGameId;
        }

        public GrizzlyKingSuperCoinGrabBonusStartModel BuildStartDto(BonusGameApiPreviewDto response) {
            // Only the first reward of the first combination is used, and First throws if either
            // list is empty.
            var reward = response.combinations.First().rewards.First();
            // Fields absent from the info JSON keep the defaults of this template. For example,
            // info {"amount":2.5} gives lineIndex 0 and betValue 0.0.
            var json = JsonConvert.DeserializeAnonymousType(reward.info.ToString(), new {
                lineIndex = default(int),
                fsmode = default(int),
                amount = default(double),
                betValue = default(double)
            });

            // Argument order maps lineIndex to ReSpinsCount, betValue to TotalBet and amount to
            // RepeatWinAmount.
            return new GrizzlyKingSuperCoinGrabBonusStartModel(MiniGameStartState.Start, json.lineIndex, json.betValue, json.amount);
        }

        public GrizzlyKingSuperCoinGrabBonusClickModel BuildClickDto(BonusGameApiPlayDto response, GrizzlyKingSuperCoinGrabBonusStartModel startDto
        ) {
            // Reads TotalBet and RepeatWinAmount back by parsing the start model's string form as
            // a JSON object and converting the two tokens with Convert.
            JObject json = JObject.Parse(startDto.ToString());
            int id = Convert.ToInt32(json["TotalBet"]);
            double payOut = Convert.ToDouble(json["RepeatWinAmount"]);

            // The event carries the constructor's mini game id as MachineId. Its Data string is
            // built from the report's game round and trigger spin id together with the two values
            // read above.
            var streamEventDto = new EventStreamMachineTrackingEventDto {
                MachineFeatureName = EventStreamMachineTrackingEventTypes.GrizzlyKingBonusCash,
                MachineId = _miniGameId,
                Data = EventStreamMachineTrackingEventTypes.GetGrizzlyKingBonusCataData(_bonusGameData.BonusGameReportData.GameRound,
                    id, _bonusGameData.BonusGameReportData.TriggerSpinId, payOut, 0.0),
            };
            // Publishing is a side effect of every BuildClickDto call and happens before the click
            // model is returned.
            _eventBusPublisher.Publish(SMEventBusTypes.NewEventStreamEvent, streamEventDto);

            // The reward DTO gets the bonus game data, a null second argument and the payout. The
            // click model is created in the End state.
            var reSpinsRewardDataDto = new BonusRespinsRewardDataDto(_bonusGameData, null, payOut);
            return new GrizzlyKingSuperCoinGrabBonusClickModel(MiniGameClickState.End, reSpinsRewardDataDto);
        }
    }
}
