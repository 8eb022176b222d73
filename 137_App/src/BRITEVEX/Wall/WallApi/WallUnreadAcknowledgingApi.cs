// Tells the wall server a wall's channels are read ("unread/ack": wall id, channels, time).
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using Monosyne.Ext;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;

namespace BRITEVEX.Wall.WallApi
{
    public class WallUnreadAcknowledgingApi : WallServerApiBase, IWallUnreadAcknowledgingApi
    {
        public WallUnreadAcknowledgingApi(IGameSession gameSession, IRequestConveyor requestConveyor, IServerCommunicatorBuilder communicatorBuilder)
            : base(gameSession, requestConveyor, communicatorBuilder)
        {
        }

        public Task<object> Acknowledge(string wallId, string[] channels) =>
            Post<object>("unread/ack", new Dictionary<string, object>
            {
                ["wallId"] = wallId,
                ["channels"] = channels,
                ["timestampMs"] = DateTime.UtcNow.ToUnixTimeTotalMilliseconds(),
            });
    }
}
