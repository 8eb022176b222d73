// Stand-in for the framework's view context (SF.Common.View.ViewContext), its machine side: a controller's view context
// may be a machine's own (125's MachinesViewContext); the controller hands it on as a ViewContext over it, and the
// machine controllers cast it back ((MachinesViewContext)ViewContext throws for a context that is no machine's).
using BRITEVEX.Machines.UI;

namespace SF.Common.View
{
    public partial class ViewContext
    {
        public static implicit operator ViewContext(MachinesViewContext viewContext) => Over(viewContext);

        public static explicit operator MachinesViewContext(ViewContext viewContext) =>
            viewContext == null ? null : (MachinesViewContext)viewContext.Given;
    }
}
