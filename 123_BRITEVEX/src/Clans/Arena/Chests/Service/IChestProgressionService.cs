/*
 * Declares a disposable holder of chest progression messages that raises MessageReceived and lets
 * callers check for, read, test and remove messages.
 */
using System;
using BRITEVEX.Clans.API.Chests.Model;

namespace BRITEVEX.Clans.Arena.Chests.Service
{
    public interface IChestProgressionService : IDisposable
    {
        event Action MessageReceived;
        
        bool HasAnyMessage { get; }

        IChestProgressionMessageModel ReadFirstMessage();

        bool HasMessage(IChestProgressionMessageModel message);

        void RemoveMessage(IChestProgressionMessageModel message);
    }
}
