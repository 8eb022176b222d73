// Stand-in for the framework's Google advertising id info (BRITEVEX.GoogleAdvertisingIdInfo): the device's advertising
// id and whether the player limits ad tracking, as 134's Play services proxy reads them.

namespace BRITEVEX
{
    public partial class GoogleAdvertisingIdInfo
    {
        public string Id { get; set; }

        public bool IsLimitAdTrackingEnabled { get; set; }
    }
}
