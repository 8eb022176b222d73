// Written from the program's callers: BRITEVEX.GameNRE.Model.EventBusChannels is used here but not held by this program.
// The total bet channel; the values are those the channel's other publishers and subscribers use.

namespace BRITEVEX.GameNRE.Model
{
    public static class EventBusChannels
    {
        public const string TotalBetChannelName = "TotalBet";

        public static class TotalBetEvents
        {
            public const string ChangeBet = "ChangeBet";
        }
    }
}
