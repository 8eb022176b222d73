// Stand-in for the framework's stand mode (the game on a show stand): turned on by a "standmode=true"
// parameter in the launch data.
using System;

namespace BRITEVEX.Shared
{
    public static class StandMode
    {
        public static bool On { get; private set; }

        public static void SetStandModeConfiguration(string launchData)
        {
            On = !string.IsNullOrEmpty(launchData) && launchData.IndexOf("standmode=true", StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
