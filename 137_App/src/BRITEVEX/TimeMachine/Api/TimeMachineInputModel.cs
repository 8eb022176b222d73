// Stand-in written from the program's callers: BRITEVEX.TimeMachine.Api.TimeMachineInputModel is used here but not held by this program.

namespace BRITEVEX.TimeMachine.Api
{
    public partial class TimeMachineInputModel
    {
        public TimeMachineInputModel() { }
        public TimeMachineInputModel(int machineId, int moduleResourceId, dynamic moduleExecute) { }
    }
}
