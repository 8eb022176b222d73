// The wall server's page of posts of a wall's channels.
using System.Threading.Tasks;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.Dto;

namespace BRITEVEX.Wall.WallApi
{
    public interface IGettingWallMessagesApi
    {
        Task<GettingWallMessagesResponseDto> GetWallMessages(GettingWallMessagesParams gettingParams);
    }
}
