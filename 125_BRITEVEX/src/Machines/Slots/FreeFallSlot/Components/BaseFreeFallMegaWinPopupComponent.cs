/*
 * Mega win popup base for free-fall slots that lets derived components announce, through the slot
 * event dispatcher, that the popup shown at the end of a respin has finished.
 */
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Overlays;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Games.Common.Commands;

namespace BRITEVEX.Machines.Slots.FreeFallSlot.Components
{
  class BaseFreeFallMegaWinPopupComponent : MegaWinPopupComponent
  {
    public BaseFreeFallMegaWinPopupComponent(ControllerFactory controllerFactory, InvisibleOverlayFactory loadingOverlayFactory) :
      base(controllerFactory, loadingOverlayFactory)
    {       
    }

    /// <summary>
    /// Executes a DispatchEventCommand that sends EndRespinPopupCompleteEvent.Default on the slot
    /// event dispatcher.
    /// </summary>
    protected void NotifyEndRespinPopupComplete()
    {
      var command = new DispatchEventCommand(GameEnvironment.SlotEventDispatcher, EndRespinPopupCompleteEvent.Default);
      command.Execute();
    }
  }
}
