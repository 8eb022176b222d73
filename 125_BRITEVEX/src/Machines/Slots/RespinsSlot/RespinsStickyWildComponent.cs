/*
 * Switches two reel-engine systems and the render order for the respins feature by following the
 * respins state machine's events. OnInitialize builds the two systems on the ReelEngine's entity
 * engine, one tied to the AccelerationInterpolate component name and one to
 * BrakingCalculationInfo. OnStart hooks RegisterStickySystems to the Entering events of
 * RespinsRecovery and BeginRespins, and UnregisterStickySystems to EndOfRespins.Entered. OnStop
 * removes those same handlers. Registering and unregistering both swap the draw orders of the line
 * and icon layers, so the layering flips while respins run and flips back when they end.
 */
using Monosyne.Components;
using Monosyne.Entities;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.StickyIcons;
using BRITEVEX.Machines.Slots.RespinsSlot.States;
using BRITEVEX.Machines.UI;
using BRITEVEX.Machines.Utils;

namespace BRITEVEX.Machines.Slots.RespinsSlot
{
  internal class RespinsStickyWildComponent : SlotComponentBase
  {
    /// <summary>
    /// State machine whose RespinsRecovery, BeginRespins and EndOfRespins states drive
    /// registration; it is set once in the constructor.
    /// </summary>
    private readonly RespinsGameStateMachineComponent _respinsGameStateMachineComponent;
    private AbstractSystem _antiAccelerationSystem;
    private AbstractSystem _antiBreakingSystem;

    public RespinsStickyWildComponent(RespinsGameStateMachineComponent respinsGameStateMachineComponent)
    {
      _respinsGameStateMachineComponent = respinsGameStateMachineComponent;
    }

    protected override void OnInitialize()
    {
      // Both handlers call members on these two fields, so OnInitialize must have created them
      // before any respin state is entered.
      _antiAccelerationSystem = StickyIconUtils.CreateSystem(GameEnvironment.ReelEngine.EntitiesEngine, global::ReelsEngine.Components.ComponentNames.AccelerationInterpolate);
      _antiBreakingSystem = StickyIconUtils.CreateSystem(GameEnvironment.ReelEngine.EntitiesEngine, global::ReelsEngine.Components.ComponentNames.BrakingCalculationInfo);
    }

    protected override void OnStart()
    {
      _respinsGameStateMachineComponent.RespinStateMachine.RespinsRecovery.Entering += RegisterStickySystems;
      _respinsGameStateMachineComponent.RespinStateMachine.BeginRespins.Entering += RegisterStickySystems;
      // Unregistering waits for Entered, while registering runs on Entering, before those states
      // have fully entered.
      _respinsGameStateMachineComponent.RespinStateMachine.EndOfRespins.Entered += UnregisterStickySystems;
    }

    protected override void OnStop()
    {
      // Method groups compare equal as delegates, so these removals detach exactly the handlers
      // added in OnStart.
      _respinsGameStateMachineComponent.RespinStateMachine.RespinsRecovery.Entering -= RegisterStickySystems;
      _respinsGameStateMachineComponent.RespinStateMachine.BeginRespins.Entering -= RegisterStickySystems;
      _respinsGameStateMachineComponent.RespinStateMachine.EndOfRespins.Entered -= UnregisterStickySystems;
    }

    private void UnregisterStickySystems()
    {
      SwapDrawOrder();
      // The engine is read from the system before the system is unregistered, and the sticky icon
      // entities are then removed from that engine.
      Monosyne.Entities.Engine engine = _antiAccelerationSystem.Engine;
      _antiAccelerationSystem.Unregister();
      _antiBreakingSystem.Unregister();
      engine.RemoveAllStickyIconEntities();      
    }

    private void RegisterStickySystems()
    {
      // Swapping here and again in UnregisterStickySystems means one register followed by one
      // unregister leaves the draw order as it was.
      SwapDrawOrder();
      _antiAccelerationSystem.Register();
      _antiBreakingSystem.Register();
    }

    /// <summary>
    /// Exchanges the DrawOrder values of the two layers' parents, so two calls restore the start:
    /// lines at 5 and icons at 3 become 3 and 5, then 5 and 3 again.
    /// </summary>
    private void SwapDrawOrder()
    {
      LinesSceneObject lineRenderObject = GameEnvironment.LineRenderObject as LinesSceneObject;
      IconsSceneObject animIconRenderObject = GameEnvironment.AnimIconRenderObject as IconsSceneObject;
      // If either render object is missing or is not the expected scene type, nothing is swapped,
      // and the paired call does nothing either.
      if (lineRenderObject == null || animIconRenderObject == null)
        return;

      int linesDrawOrder = lineRenderObject.Parent.DrawOrder;
      lineRenderObject.Parent.DrawOrder = animIconRenderObject.Parent.DrawOrder;
      animIconRenderObject.Parent.DrawOrder = linesDrawOrder;
    }
  }
}
