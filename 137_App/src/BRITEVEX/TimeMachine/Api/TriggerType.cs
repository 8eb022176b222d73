// Written from the program's callers: BRITEVEX.TimeMachine.Api.TriggerType is used here but not held by this program.
// What made the time machine's state be asked for or its popup be shown. The callers combine the values (the popup's
// trigger with Refresh or TimeTravel added) and test them with HasFlag, so each is a flag of its own; the numbers are
// not in the tree and were chosen here.
using System;

namespace BRITEVEX.TimeMachine.Api
{
    [Flags]
    public enum TriggerType
    {
        None = 0,
        Init = 1,
        Manual = 2,
        ModuleExecute = 4,
        SlotActivities = 8,
        Refresh = 16,
        TimeTravel = 32,
        Levelup = 64
    }
}
