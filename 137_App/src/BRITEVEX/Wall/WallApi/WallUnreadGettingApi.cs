// Gets a wall's unread posts per channel from the wall server ("unread": wall id, channels).
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;

namespace BRITEVEX.Wall.WallApi
{
    public class WallUnreadGettingApi : WallServerApiBase, IWallUnreadGettingApi
    {
        public WallUnreadGettingApi(IGameSession gameSession, IRequestConveyor requestConveyor, IServerCommunicatorBuilder communicatorBuilder)
            : base(gameSession, requestConveyor, communicatorBuilder)
        {
        }

        public Task<WallUnreadDto> GetUnread(string wallId, string[] channels) =>
            Post<WallUnreadDto>("unread", new Dictionary<string, object> { ["wallId"] = wallId, ["channels"] = channels });
    }
}
