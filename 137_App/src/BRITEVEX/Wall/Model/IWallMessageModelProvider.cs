// Builds the post model of one message type from the server's message (the wall keys its providers by MessageType).
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Model.Dto;

namespace BRITEVEX.Wall.Model
{
    public interface IWallMessageModelProvider
    {
        string MessageType { get; }

        Task<IWallMessageModel> Provide(Dictionary<string, WallUserModel> usersInfo, GettingWallMessageDto messageDto,
            long serverTimestampMs);
    }
}
