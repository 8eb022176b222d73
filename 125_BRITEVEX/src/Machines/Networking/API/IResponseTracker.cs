/*
 * Tracking is split in two: ProcessResponse takes game responses in, and the event interface
 * passes total-bets and bet-info updates on to subscribers.
 */
using System;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.Machines.Networking.API
{
    public interface IResponseTracker
    {
        void ProcessResponse(IGameResponse response);
    }
    
    public interface IResponseTrackerEvent
    {
        event Action<NreTotalBets> GameFeaturesUpdate;
        event Action<BetInfoDto> GameBetDataUpdate;
    }    
}
