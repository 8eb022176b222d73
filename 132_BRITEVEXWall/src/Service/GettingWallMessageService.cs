/*
 * Fetches a wall's messages on request. It builds default request parameters for the given wall
 * and channels and calls the wall API inside an execution block whose strategy turns recoverable
 * exceptions into an error DTO. It then passes the resulting DTO to the message-building service,
 * which produces the response model.
 */
using System.Threading.Tasks;
using Core.Utils;
using SF.Common.Utils;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.Dto;
using BRITEVEX.Wall.WallApi;

namespace BRITEVEX.Wall.Service
{
    public class GettingWallMessageService : IGettingWallMessageService
    {
        private readonly IGettingWallMessagesApi _gettingWallMessagesApi;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IWallMessageBuildingService _messageBuildingService;

        public GettingWallMessageService(IGettingWallMessagesApi gettingWallMessagesApi, IExecutionStrategies executionStrategies, IWallMessageBuildingService messageBuildingService)
        {
            _gettingWallMessagesApi = gettingWallMessagesApi;
            _executionStrategies = executionStrategies;
            _messageBuildingService = messageBuildingService;
        }

        public async Task<GettingWallMessagesResponseModel> GetWallMessage(string wallId, string[] channels)
        {
            GettingWallMessagesParams gettingParams = GettingWallMessagesParams.AllDefault(wallId, channels);

            // On a recoverable exception the block yields GettingWallMessagesResponseDto.WithError
            // instead of throwing, so CreateModel still runs and receives the error DTO.
            GettingWallMessagesResponseDto dtoInfo = await Exec.AsyncBlock(() => _gettingWallMessagesApi.GetWallMessages(gettingParams))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, GettingWallMessagesResponseDto.WithError))
                .Build();

            return await _messageBuildingService.CreateModel(dtoInfo);
        }
    }
}
