// Stand-in written from the program's callers: BRITEVEX.TimeMachine.Api.TimeMachinePaymentInfo is used here but not held by this program.

namespace BRITEVEX.TimeMachine.Api
{
    public partial class TimeMachinePaymentInfo
    {
    }
}
