/*
 * Shows the mega win popup for collapsing wins outside free spins, both when a spin response is
 * handled and when a respin finishes back into a regular spin. In the respin path it awaits the
 * popup and then dispatches EndRespinPopupCompleteEvent, so listeners learn that the popup has
 * closed. Subscription happens before base initialization and is undone before base disposal.
 */
using System.Threading.Tasks;
using ReelsEngine.BaseGame.StateMachine.States;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Overlays;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using SF.Common.View;
using BRITEVEX.Machines.Slots.Games.Common.Commands;

namespace BRITEVEX.Machines.Slots.FreeFallSlot.Components
{
  internal class FreeFallMegaWinPopupComponent : BaseFreeFallMegaWinPopupComponent
  {
    public FreeFallMegaWinPopupComponent(ControllerFactory controllerFactory, InvisibleOverlayFactory loadingOverlayFactory) :
      base(controllerFactory, loadingOverlayFactory)
    {      
    }

    protected override void OnInitialize()
    {
      SubscribeToEvents();
      base.OnInitialize();
    }

    protected override void OnDispose()
    {
      UnsubscribeFromEvents();
      base.OnDispose();
    }
    protected virtual void SubscribeToEvents()
    {
      // Direct cast: a state machine of another type throws InvalidCastException here rather than
      // leaving a null.
      var ffsm = (FreeFallGameStateMachine<SpinResponseEx>)this.StateMachine;
      ffsm.RespinToRegularSpin.Finished += RespinToRegularSpinOnTriggered;
    }

    protected virtual void UnsubscribeFromEvents()
    {
      var ffsm = (FreeFallGameStateMachine<SpinResponseEx>)this.StateMachine;
      ffsm.RespinToRegularSpin.Finished -= RespinToRegularSpinOnTriggered;
    }

    public override async Task HandleEvent(SpinResponseEx current, SpinResponseEx previous)
    {
      // During free spins this path shows no popup at all.
      if (GameEnvironment.SlotState.IsFreespins)
        return;

      // Passes CollapsingWinAmount, not WinAmount, as the amount shown.
      await ShowPopup(current.WinType, current.CollapsingWinAmount);

    }

    /// <summary>
    /// async void, so the Finished event neither waits for the popup nor receives its exceptions.
    /// </summary>
    protected virtual async void RespinToRegularSpinOnTriggered()
    {
      var current = StateMachine.MakeRequest.CurrentResponse;
      if (!GameEnvironment.SlotState.IsFreespins)
      {
        await ShowPopup(current.WinType, current.CollapsingWinAmount);

        // Runs only after the popup task completes; this is the same dispatch as
        // NotifyEndRespinPopupComplete in the base class.
        var command = new DispatchEventCommand(GameEnvironment.SlotEventDispatcher, EndRespinPopupCompleteEvent.Default);
        command.Execute();
      }

    }
  }
}
