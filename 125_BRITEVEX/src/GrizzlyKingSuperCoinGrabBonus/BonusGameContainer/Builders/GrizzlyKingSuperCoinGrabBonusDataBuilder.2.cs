/*
 * Turns bonus API responses into the models the action builder and input processor use.
 * BuildStartDto reads the JSON info of the first reward in the first combination and builds a
 * Restore start model. If repeatWinAmount is effectively zero, it also publishes an analytics
 * event first. BuildClickDto builds an Intro click model whose respins reward is made entirely
 * from values in the start model.
 */
using System.Collections.Generic;
using System.Linq;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using EventBus;
using EventBus.Events.Data;
using EventBus.Request.Publish;
using EventBus.Request.Subscribe;
using JetBrains.Annotations;
using Newtonsoft.Json;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.GrizzlyKingSuperCoinGrabBonus.BonusGameContainer.Analytics;
using BRITEVEX.GrizzlyKingSuperCoinGrabBonus.BonusGameContainer.Models;
using BRITEVEX.GrizzlyKingSuperCoinGrabBonus.Contracts;
using BRITEVEX.MinigameCore.Contracts;

namespace BRITEVEX.GrizzlyKingSuperCoinGrabBonus.BonusGameContainer.Builders
{
    public class GrizzlyKingSuperCoinGrabBonusDataBuilder :
        IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto,
            GrizzlyKingSuperCoinGrabBonusStartModel, GrizzlyKingSuperCoinGrabBonusClickModel>
    {
        [UsedImplicitly]
        public GrizzlyKingSuperCoinGrabBonusDataBuilder(BonusGameData bonusGameData, IEventBusPublisher eventBusPublisher,
            int gameId)
        {
            _bonusGameData = bonusGameData;
            _eventBusPublisher = eventBusPublisher;
            _gameId = gameId;
        }

        public GrizzlyKingSuperCoinGrabBonusStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            // First() throws InvalidOperationException if combinations or that combination's
            // rewards are empty.
            var info = response.combinations.First().rewards.First().info;
            // The anonymous template gives the expected field names and their types: an int count
            // and two doubles.
            var rewardInfo = JsonConvert.DeserializeAnonymousType(info.ToString(),
                new {spinCount = -1, totalBet = 0d, repeatWinAmount = 0d});

            // Any amount below the 0.00001 threshold, including zero or a negative value, triggers
            // the analytics event. Either way, the model is still built and returned with that
            // amount.
            if (rewardInfo.repeatWinAmount < 0.00001f)
            {
                SendEventStreamAnalytics();
            }

            return new GrizzlyKingSuperCoinGrabBonusStartModel(MinigameCore.Dto.MiniGameStartState.Restore,
                rewardInfo.spinCount,
                rewardInfo.totalBet,
                rewardInfo.repeatWinAmount);
        }

        public GrizzlyKingSuperCoinGrabBonusClickModel BuildClickDto(BonusGameApiPlayDto response,
            GrizzlyKingSuperCoinGrabBonusStartModel startDto)
        {
            // ReSpinsCount is passed for both count arguments, and RepeatWinAmount becomes the
            // only element of the list.
            var reSpinsRewardDataDto = new BonusRespinsRewardDataDto(_bonusGameData,
                startDto.ReSpinsCount,
                startDto.ReSpinsCount,
                startDto.TotalBet,
                0,
                new List<double> {startDto.RepeatWinAmount});

            return new GrizzlyKingSuperCoinGrabBonusClickModel(MinigameCore.Dto.MiniGameClickState.Intro,
                reSpinsRewardDataDto);
        }

        private void SendEventStreamAnalytics()
        {
            // The event names the feature, carries the game id passed to the constructor, and
            // embeds the error payload as a JSON string.
            var trackingEventDto = new EventStreamMachineTrackingEventDto
            {
                MachineFeatureName = "GrizzlyKingSuperCoinGrabBonus",
                MachineId = _gameId,
                Data = JsonConvert.SerializeObject(new GrizzlyKingSuperFsBonusEventStreamData
                {
                    ErrorMessage = "GrizzlyKingSuperCoinGrabBonusDataBuilder - repeatWinAmount is 0"
                })
            };
            // Publishes to the "SM.EventStreamBridge" target under the
            // "MachineTrackingEventStreamEvent" name; the returned value is not kept.
            _eventBusPublisher.PublishRequest<UnitSerializable>("SM.EventStreamBridge", "MachineTrackingEventStreamEvent", trackingEventDto);
        }

        /// <summary>
        /// The three fields are set only in the constructor.
        /// </summary>
        private readonly BonusGameData _bonusGameData;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly int _gameId;
    }
}
