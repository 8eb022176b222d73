/*
 * Contract exposing a TrophiesReceived event, plus Subscribe and Unsubscribe methods that start
 * and stop listening.
 */
using System;
using BRITEVEX.Trophies.Common.Model;

namespace BRITEVEX.Trophies.Common.Service
{
    public interface ITrophiesNotificationsService
    {
        event Action<TrophiesReceivedModel> TrophiesReceived;
        void Subscribe();
        void Unsubscribe();
    }
}
