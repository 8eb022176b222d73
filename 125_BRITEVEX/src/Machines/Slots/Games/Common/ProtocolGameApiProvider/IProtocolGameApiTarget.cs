/*
 * Contract for handing a game the LaunchGameSource it was started from.
 */
using BRITEVEX.Games.API.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.ProtocolGameApiProvider
{
    public interface IProtocolGameApiTarget
    {
        void SetOriginId(LaunchGameSource launchGameSource);
    }
}
