// Stand-in written from the program's callers: BRITEVEX.TimeMachine.Api.TriggerType is used here but not held by this program.

namespace BRITEVEX.TimeMachine.Api
{
    public partial class TriggerType
    {
        public static global::BRITEVEX.TimeMachine.Api.TriggerType Manual { get; set; }
        public static dynamic ModuleExecute { get; set; }
    }
}
