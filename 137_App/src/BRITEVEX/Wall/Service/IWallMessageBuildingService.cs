// Turns the wall server's page of posts into post models, with the wall's members as senders.
using System.Threading.Tasks;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.Dto;

namespace BRITEVEX.Wall.Service
{
    public interface IWallMessageBuildingService
    {
        Task<GettingWallMessagesResponseModel> CreateModel(GettingWallMessagesResponseDto dto);
    }
}
