// Written from the program's callers: BRITEVEX.TimeMachine.Api.TimeMachineInputModel is used here but not held by this program.
// What a slot sends the time machine service to start it or show its popup: the machine, the index of the machine's
// time machine scenes and assets (time_machine_{ResourceId}, TimeTravelModule_{ResourceId}) and what triggered it.
namespace BRITEVEX.TimeMachine.Api
{
    public class TimeMachineInputModel
    {
        public TimeMachineInputModel(int machineId, int resourceId, TriggerType triggerType)
        {
            MachineId = machineId;
            ResourceId = resourceId;
            TriggerType = triggerType;
        }

        public int MachineId { get; }

        public int ResourceId { get; }

        public TriggerType TriggerType { get; }
    }
}
