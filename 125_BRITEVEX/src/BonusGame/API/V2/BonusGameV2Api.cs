/*
 * Sends the bonus game's two server calls for the one game whose guid is given at construction:
 * fetching the preview to start it, and posting a player's choice. Each call goes through the same
 * execution pipeline. The service call is wrapped first by the NoResponseException strategy and
 * then by the recoverable-exception strategy, in the order the With calls are chained. The built
 * task is returned to the caller.
 */
using Core;
using Core.Utils;
using BRITEVEX.BonusGame.Backgrounds;
using BRITEVEX.MinigameCore.Contracts;
using System.Threading.Tasks;
using BonusGame.Api.Model.Dto.V2;
using BonusGame.Api.Service.V2;
using ApiCommunication.Network;
using SF.Common.Network;
using SF.Common.UI.Controls.V3;
using SF.Common.Utils;

namespace BRITEVEX.BonusGame.API.V2
{
    public class BonusGameV2Api<TApiPreviewDto, TApiPlayDto> : IMiniGameApi<TApiPreviewDto, TApiPlayDto>
        where TApiPreviewDto : BonusGameApiPreviewV2Dto
        where TApiPlayDto : BonusGameApiPlayV2Dto
    {
        private readonly IExecutionStrategies _executionStrategies;
        private readonly string _guid;
        private readonly IBonusGameServiceV2Api _bonusGameServiceApi;

        public BonusGameV2Api(string guid, IBonusGameServiceV2Api bonusGameServiceApi, IExecutionStrategies executionStrategies)
        {
            _guid = guid;
            _bonusGameServiceApi = bonusGameServiceApi;
            _executionStrategies = executionStrategies;
        }

        /// <summary>
        /// Asks the service for the preview of this instance's guid, deserialized as the preview
        /// type chosen by the generic argument.
        /// </summary>
        public Task<TApiPreviewDto> StartMiniGameRequest()
        {
            return Exec.AsyncBlock(() => _bonusGameServiceApi.GetGamePreview<TApiPreviewDto>(_guid, true))
                .With(func => _executionStrategies.ReturnOnException<NoResponseException, TApiPreviewDto>(func))
                .With(func => _executionStrategies.ReturnOnRecoverableException<TApiPreviewDto>(func))
                .Build();
        }

        /// <summary>
        /// Passes userChoice to the service unchanged along with the stored guid, under the same
        /// exception strategies as the start request.
        /// </summary>
        public Task<TApiPlayDto> MiniGameActionRequest(int userChoice)
        {
            return Exec.AsyncBlock(() => _bonusGameServiceApi.PlayBonusGame<TApiPlayDto>(_guid, userChoice, true))
                .With(func => _executionStrategies.ReturnOnException<NoResponseException, TApiPlayDto>(func))
                .With(func => _executionStrategies.ReturnOnRecoverableException<TApiPlayDto>(func))
                .Build();
        }
    }
}
