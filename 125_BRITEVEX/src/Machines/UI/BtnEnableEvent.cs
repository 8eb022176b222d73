/*
 * Bus event that carries the spin button state to enable.
 */
using Core.Controllers.Infra.Events;
using BRITEVEX.Machines.UI.Panels;

namespace BRITEVEX.Machines.UI {
  public class BtnEnableEvent : IEvent {
    public MachineBottomPanelSpinButtonState ButtonState { get; }
    
    public BtnEnableEvent(MachineBottomPanelSpinButtonState buttonState) {
      ButtonState = buttonState;
    }
  }
}
