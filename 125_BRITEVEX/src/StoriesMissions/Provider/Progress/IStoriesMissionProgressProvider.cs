/*
 * Exposes the current mission step and reports progress changes as two ints.
 */
using System;

namespace BRITEVEX.StoriesMissions.Provider.Progress
{
    public interface IStoriesMissionProgressProvider
    {
        int CurrentStep { get; }
        event Action<int, int> ProgressUpdated;
    }
}
