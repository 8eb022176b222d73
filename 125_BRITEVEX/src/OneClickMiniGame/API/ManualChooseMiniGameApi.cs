/*
 * Sends the requests of a manual-choice mini-game to the mini-game service. StartMiniGameRequest
 * fetches the preview for the fixed type and guid, and MiniGameActionRequest plays the game with
 * the player's chosen index. Both calls run through the execution strategies' ReturnOnException
 * for NoResponseException, with null given as the fallback result.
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
    public class ManualChooseMiniGameApi : IMiniGameApi<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto>
    {
        private readonly IExecutionStrategies _executionStrategies;
        private readonly string _guid;
        private readonly IMiniGameServiceApi _miniGameServiceApi;
        private readonly string _miniGameType;

        /// <summary>
        /// The type and guid stay fixed for the object's lifetime and are sent with every request.
        /// </summary>
        public ManualChooseMiniGameApi(string miniGameType, string guid, IMiniGameServiceApi miniGameServiceApi,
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
            // The choice is forwarded unchanged; RandomChooseMiniGameApi differs only here,
            // because it leaves the choice out.
            return await Exec.AsyncBlock(() => _miniGameServiceApi.PlayManualGame(_miniGameType, _guid, userChoice))
                .With(func => _executionStrategies.ReturnOnException<NoResponseException, MiniGameServiceApiPlayDto>(func, null))
                .Build();
        }
    }
}
