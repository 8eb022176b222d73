using System;
using BRITEVEX.PickGame.API.Model;

namespace BRITEVEX.PickGame.API.Service
{
    /// <summary>The server's pushed pick game messages: a game available, extra picks added, goal progress.</summary>
    public interface IPickGameMessagingService
    {
        event Action PickGameAvailableAction;

        event Action<PickGameExtraPicksAddedMessageModel> ExtraPicksAddedAction;

        event Action<PickGameProgressMessageModel> ProgressUpdatedAction;
    }
}
