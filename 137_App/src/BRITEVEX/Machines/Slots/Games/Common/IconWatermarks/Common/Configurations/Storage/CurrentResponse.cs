// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage.CurrentResponse is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage
{
    public partial class CurrentResponse
    {
        public static string ClientGuid { get; set; }
        public static dynamic Icons { get; set; }
    }
}
