/*
 * Declares a disposable league points message service that raises one event for messages and
 * another for messages with an achieved chest.
 */
using System;
using BRITEVEX.Clans.Arena.League.Model;

namespace BRITEVEX.Clans.Arena.League.Service
{
    public interface ILeaguePointsMessageService: IDisposable
    {
        #region Events

        event Action<LeaguePointsMessageModel> MessagesReceived;
        
        event Action<LeaguePointsMessageModel> MessagesWithChestAchievedReceived;

        #endregion
    }
}
