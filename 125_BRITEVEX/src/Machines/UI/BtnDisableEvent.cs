/*
 * Bus event that carries the spin button state to disable.
 */
using Core.Controllers.Infra.Events;
using BRITEVEX.Machines.UI.Panels;

namespace BRITEVEX.Machines.UI {
  public class BtnDisableEvent : IEvent {
    public MachineBottomPanelSpinButtonState ButtonState { get; }

    public BtnDisableEvent(MachineBottomPanelSpinButtonState buttonState) {
      ButtonState = buttonState;
    }
  }
}
