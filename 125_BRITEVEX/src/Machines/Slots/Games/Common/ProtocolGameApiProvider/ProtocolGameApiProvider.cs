/*
 * Stores the launch source given to SetOriginId and answers queries from it. Before it is set,
 * GetLastOpenSlotId returns -1 and GetOriginId returns an empty string. GetLaunchStack reads the
 * source without a null check, so SetOriginId must come first.
 */
using System.Collections.Generic;
using BRITEVEX.Games.API.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.ProtocolGameApiProvider
{
    public class ProtocolGameApiProvider : IProtocolGameApiSource, IProtocolGameApiTarget
    {
        private LaunchGameSource _originLaunchGameSource;
        public List<LaunchGameSource> GetLaunchStack => _originLaunchGameSource.LaunchStack;

        public int GetLastOpenSlotId()
        {
            return _originLaunchGameSource?.GetLastOpenSlotId() ?? -1;
        }

        public string GetOriginId()
        {
            return _originLaunchGameSource?.ToString() ?? string.Empty;
        }

        public void SetOriginId(LaunchGameSource launchGameSource)
        {
            _originLaunchGameSource = launchGameSource;
        }
    }
}
