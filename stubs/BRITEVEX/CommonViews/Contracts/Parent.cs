// Stand-in written from the program's callers: BRITEVEX.CommonViews.Contracts.Parent is used here but not held by this program.

namespace BRITEVEX.CommonViews.Contracts
{
    public partial class Parent
    {
        public static void DispatchBubblingEvent(global::Core.Controllers.Infra.Events.IEvent e) { }
    }
}
