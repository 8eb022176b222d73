// Stand-in for the framework's stand mode (the game on a show stand): turned on by a "standmode=true"
// parameter in the launch data.
using System;

namespace BRITEVEX.Shared
{
    public static class StandMode
    {
        public static bool On { get; private set; }

        /// <summary>The stand runs with no server at all (a "fulloffline=true" parameter beside the stand mode's).</summary>
        public static bool FullOffline { get; private set; }

        public static void SetStandModeConfiguration(string launchData)
        {
            On = !string.IsNullOrEmpty(launchData) && launchData.IndexOf("standmode=true", StringComparison.OrdinalIgnoreCase) >= 0;
            FullOffline = On && launchData.IndexOf("fulloffline=true", StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
