// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.EventBusChannels is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class EventBusChannels
    {
        public static string TotalBetChannelName { get; set; }
        public static dynamic TotalBetEvents { get; set; }
    }
}
