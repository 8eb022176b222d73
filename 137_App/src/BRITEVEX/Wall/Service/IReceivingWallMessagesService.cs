// The clan wall's live posts (messaging topic "wall.messages"), as post models.
using System;
using BRITEVEX.Wall.Model;

namespace BRITEVEX.Wall.Service
{
    public interface IReceivingWallMessagesService : IDisposable
    {
        event Action<GettingWallMessagesResponseModel> MessagesReceived;
    }
}
