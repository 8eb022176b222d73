// Builds a trade request's payload, with its expiry on the client's clock.
using System.Collections.Generic;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Model.Dto;

namespace BRITEVEX.Wall.WallTrade.Model
{
    public interface IWallTradeRequestPayloadModelBuilder
    {
        WallTradeRequestPayloadModel Build(Dictionary<string, WallUserModel> usersInfo, WallMessagePayloadDto payloadDto,
            long serverTimestampMs);
    }
}
