// Builds post models from the wall server's page: a failed request stays WithError, otherwise the wall's members (as
// the wall was opened with them) are the senders the providers look up.
using System.Threading.Tasks;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.Dto;

namespace BRITEVEX.Wall.Service
{
    public class WallMessageBuildingService : IWallMessageBuildingService
    {
        private readonly GettingWallMessagesResponseModelBuilder _modelBuilder;
        private readonly IWallUsersInfoService _usersInfoService;

        public WallMessageBuildingService(GettingWallMessagesResponseModelBuilder modelBuilder, IWallUsersInfoService usersInfoService)
        {
            _modelBuilder = modelBuilder;
            _usersInfoService = usersInfoService;
        }

        public Task<GettingWallMessagesResponseModel> CreateModel(GettingWallMessagesResponseDto dto)
        {
            if (ReferenceEquals(dto, GettingWallMessagesResponseDto.WithError))
                return Task.FromResult(GettingWallMessagesResponseModel.WithError);

            return _modelBuilder.Build(dto, _usersInfoService.GetUsers(dto?.wallId));
        }
    }
}
