// Stand-in written from the program's callers: Monosyne.Entities.RespinsGameStateMachineComponent is used here but not held by this program.

namespace Monosyne.Entities
{
    public partial class RespinsGameStateMachineComponent
    {
        public virtual dynamic RespinStateMachine { get; set; }
    }
}
