// Gets a page of a wall's posts from the wall server ("messages": wall id, channels, offset, count).
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.Dto;

namespace BRITEVEX.Wall.WallApi
{
    public class GettingWallMessagesApi : WallServerApiBase, IGettingWallMessagesApi
    {
        public GettingWallMessagesApi(IGameSession gameSession, IRequestConveyor requestConveyor, IServerCommunicatorBuilder communicatorBuilder)
            : base(gameSession, requestConveyor, communicatorBuilder)
        {
        }

        public Task<GettingWallMessagesResponseDto> GetWallMessages(GettingWallMessagesParams gettingParams)
        {
            return Post<GettingWallMessagesResponseDto>("messages", new Dictionary<string, object>
            {
                ["wallId"] = gettingParams.WallId,
                ["channels"] = gettingParams.Channels,
                ["offset"] = gettingParams.Offset,
                ["count"] = gettingParams.Count,
            });
        }
    }
}
