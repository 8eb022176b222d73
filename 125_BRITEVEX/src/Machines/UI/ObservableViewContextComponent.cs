/*
 * Hands the slot game's GameViewContext to an IObservableMachineViewContextMutator when the
 * component initializes and resets it on dispose, so the holder exposes the context only while the
 * component is alive.
 */
using SF.Common.View.Communication;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.UI
{
    /// <summary>
    /// Holds ViewController viewContext while slot machine game is running
    /// Is not thread-safe 
    /// </summary>
    public class ObservableViewContextComponent : SlotComponentBase
    {
        private readonly IObservableMachineViewContextMutator _viewContextHolder;

        public ObservableViewContextComponent(IObservableMachineViewContextMutator viewContextHolder)
        {
            _viewContextHolder = viewContextHolder;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _viewContextHolder.SetViewContext(GameViewContext);
        }

        protected override void OnDispose()
        {
            // The holder is reset before the base component is torn down.
            _viewContextHolder.ResetViewContext();
            base.OnDispose();
        }
    }
}
