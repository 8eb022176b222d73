// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.IObservableMachineViewContextMutator is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components
{
    public partial interface IObservableMachineViewContextMutator
    {
        void ResetViewContext();
        void SetViewContext(global::SF.Common.UI.IViewContext gameViewContext);
    }
}
