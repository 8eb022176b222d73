/*
 * Sends the requests of a random-choice mini-game to the mini-game service. The start call fetches
 * the preview for the fixed type and guid, and the action call asks the service to play a random
 * pick. Both go through ReturnOnException for NoResponseException with null as the fallback, as in
 * ManualChooseMiniGameApi.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Core;
using Core.Utils;
using SF.Common.Utils;
using BRITEVEX.MiniGameService.API;
using BRITEVEX.MiniGameService.API.Model.Dto;
using BRITEVEX.MinigameCore.Contracts;


namespace OneClickMiniGame.API
{
    public class RandomChooseMiniGameApi : IMiniGameApi<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto>
    {
        private readonly IExecutionStrategies _executionStrategies;
        private readonly string _guid;
        private readonly IMiniGameServiceApi _miniGameServiceApi;
        private readonly string _miniGameType;

        /// <summary>
        /// The root controller builds this for every ChooseMode other than Manual.
        /// </summary>
        public RandomChooseMiniGameApi(string miniGameType, string guid, IMiniGameServiceApi miniGameServiceApi,
            IExecutionStrategies executionStrategies)
        {
            _miniGameType = miniGameType;
            _guid = guid;
            _miniGameServiceApi = miniGameServiceApi;
            _executionStrategies = executionStrategies;
        }

        public async Task<MiniGameServiceApiPreviewDto> StartMiniGameRequest()
        {
            return await Exec.AsyncBlock(() => _miniGameServiceApi.GetGamePreview(_miniGameType, _guid))
                .With(func => _executionStrategies.ReturnOnException<NoResponseException, MiniGameServiceApiPreviewDto>(func, null))
                .Build();
        }

        public async Task<MiniGameServiceApiPlayDto> MiniGameActionRequest(int userChoice)
        {
            // userChoice is not sent, so any value, such as 0 or 5, gives the same request.
            return await Exec.AsyncBlock(() => _miniGameServiceApi.PlayRandomGame(_miniGameType, _guid))
                .With(func => _executionStrategies.ReturnOnException<NoResponseException, MiniGameServiceApiPlayDto>(func, null))
                .Build();
        }
    }
}
