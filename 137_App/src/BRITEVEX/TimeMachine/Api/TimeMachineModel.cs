// Stand-in written from the program's callers: BRITEVEX.TimeMachine.Api.TimeMachineModel is used here but not held by this program.

namespace BRITEVEX.TimeMachine.Api
{
    public partial class TimeMachineModel
    {
        public virtual float BatteryProgress { get; set; }
        public virtual float BatterySize { get; set; }
        /// <summary>The model of no time machine state (the default answer when none comes).</summary>
        public static TimeMachineModel Empty { get; } = new TimeMachineModel();
        public virtual global::System.TimeSpan TimerCurrent { get; set; }
    }
}
