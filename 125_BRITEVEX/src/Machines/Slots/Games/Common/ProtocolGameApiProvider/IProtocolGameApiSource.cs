/*
 * Gives an origin id, the last open slot id, and a list of launch game sources.
 */
using System.Collections.Generic;
using BRITEVEX.Games.API.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.ProtocolGameApiProvider
{
    public interface IProtocolGameApiSource
    {
        string GetOriginId();

        int GetLastOpenSlotId();

        List<LaunchGameSource> GetLaunchStack { get; }
    }
}
