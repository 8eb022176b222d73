// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.MachinesEventBusChannels is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class MachinesEventBusChannels
    {
        public static string BottomPanel { get; set; }
        public static string MachinesActivity { get; set; }
        public static dynamic MachinesActivityEvents { get; set; }
        public static string MachinesChannel { get; set; }
        public static dynamic MachinesChannelEvents { get; set; }
    }
}
