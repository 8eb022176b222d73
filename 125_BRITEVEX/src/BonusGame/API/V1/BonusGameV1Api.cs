/*
 * Adapts the bonus game service to the mini-game API for one fixed game guid. StartMiniGameRequest
 * fetches a preview and MiniGameActionRequest plays the user's choice, both with isFree set to
 * true. Each call is built as an async block wrapped by two execution strategies. One strategy
 * targets NoResponseException, and the other handles recoverable exceptions and is given the DTO's
 * default value to return.
 */
using System.Threading.Tasks;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using ApiCommunication.Network;
using Core;
using Core.Utils;
using SF.Common.Utils;
using BRITEVEX.MinigameCore.Contracts;

namespace BRITEVEX.BonusGame.API.V1
{
    public class BonusGameV1Api : IMiniGameApi<BonusGameApiPreviewDto, BonusGameApiPlayDto>
    {
        private readonly IExecutionStrategies _executionStrategies;
        private readonly string _guid;
        private readonly IBonusGameServiceV1Api _bonusGameServiceApi;

        public BonusGameV1Api(string guid, IBonusGameServiceV1Api bonusGameServiceApi, IExecutionStrategies executionStrategies)
        {
            // The guid is set once per instance, so every request from this object targets the
            // same game.
            _guid = guid;
            _bonusGameServiceApi = bonusGameServiceApi;
            _executionStrategies = executionStrategies;
        }

        public Task<BonusGameApiPreviewDto> StartMiniGameRequest() {
            return Exec.AsyncBlock(() => _bonusGameServiceApi.GetGamePreview(_guid, isFree: true))
                .With(func =>
                    _executionStrategies.ReturnOnException<NoResponseException, BonusGameApiPreviewDto>(func))
                .With(func =>
                    _executionStrategies
                        .ReturnOnRecoverableException(func, default(BonusGameApiPreviewDto)))
                .Build();
        }

        public Task<BonusGameApiPlayDto> MiniGameActionRequest(int userChoice) {
            return Exec.AsyncBlock(() => _bonusGameServiceApi.PlayBonusGame(_guid, userChoice, isFree: true))
                .With(func =>
                    _executionStrategies.ReturnOnException<NoResponseException, BonusGameApiPlayDto>(func))
                .With(func =>
                    _executionStrategies
                        .ReturnOnRecoverableException(func, default(BonusGameApiPlayDto)))
                .Build();
        }
    }
}
