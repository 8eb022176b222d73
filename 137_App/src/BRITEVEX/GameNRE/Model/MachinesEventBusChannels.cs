// Written from the program's callers: BRITEVEX.GameNRE.Model.MachinesEventBusChannels is used here but not held by this program.
// The machines' bus channels and event names; the values are those the channels' other publishers and subscribers use.

namespace BRITEVEX.GameNRE.Model
{
    public static class MachinesEventBusChannels
    {
        public const string BottomPanel = "BRITEVEX.Machines:BottomPanel";
        public const string MachinesActivity = "BRITEVEX.Machines:MachinesActivity";
        public const string MachinesChannel = "BRITEVEX.Machines";

        public static class MachinesActivityEvents
        {
            public const string FreeSpinStarted = "FreeSpinStarted";
            public const string OnEnteringIdle = "OnEnteringIdle";
            public const string SetJackpotTotalBet = "SetJackpotTotalBet";
            public const string SpinStopped = "SpinStopped";
            public const string StartSpin = "StartSpin";
        }

        public static class MachinesChannelEvents
        {
            public const string SpinFailed = "SpinFailed";
        }
    }
}
