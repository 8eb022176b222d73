// Stand-in written from the program's callers: BRITEVEX.TimeMachine.Api.EventData is used here but not held by this program.

namespace BRITEVEX.TimeMachine.Api
{
    public partial class EventData<T>
    {
    }
}
