// Stand-in written from the program's callers: BRITEVEX.AceMachine.API.Context.AceMachineContext is used here but not held by this program.

namespace BRITEVEX.AceMachine.API.Context
{
    public partial class AceMachineContext
    {
        public AceMachineContext() { }
        public AceMachineContext(global::SF.Common.UI.IViewContext viewContext, int albumId, string name, bool isCurrentAlbum) { }
    }
}
