// Written from the program's callers: BRITEVEX.TimeMachine.Api.TimeMachineModel is used here but not held by this program.
// A machine's time machine state as the server gave it: the battery's charge out of its size, the countdown to the next
// charge (its current value and whole interval, in milliseconds) and the win saved for a time travel. The state
// provider adds the charge gained since its last fetch and the trigger of that fetch. A state is valid when the server
// gave it (Empty, and the state of a failed call, are not).
using System;

namespace BRITEVEX.TimeMachine.Api
{
    public class TimeMachineModel
    {
        /// <summary>The model of no time machine state (the default answer when none comes).</summary>
        public static TimeMachineModel Empty { get; } = new TimeMachineModel();

        public bool IsValid { get; set; }

        public int BatteryProgress { get; set; }

        public int BatterySize { get; set; }

        public int BatteryProgressDelta { get; set; }

        public TimeSpan TimerCurrent { get; set; }

        public double TimerInterval { get; set; }

        public double SavedWinAmount { get; set; }

        public TriggerType TriggerType { get; set; }
    }
}
