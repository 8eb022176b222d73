// Counts the live posts of each wall that other members made since the wall was last read.
using System;

namespace BRITEVEX.Wall.Service
{
    public interface IWallMessagesCounterService : IDisposable
    {
        event Action<string, int> CounterChanged;

        int GetCount(string wallId);

        void Reset(string wallId);
    }
}
