/*
 * Sets spin-duration measurement on this game's engines. Outside free spins it times from a reel
 * start on engine 0 to the slots stopping on engine 3. During free spins it also listens to engine
 * 4's reel starts and stops. Those extra handlers follow the slot state's general free-spin start
 * and stop events, which are attached in OnStart and detached in OnStop.
 */
namespace BRITEVEX.Machines.Games.Game480.Slot.MultiEngine
{
  using SF.Common.DebugInfo;
  using Slots.Components.DefaultReelsEngine;
  using Networking.Model;
  using Slots.Games.Common.Debug;

  public class CashSquadSpinDurationMeasureComponent : MultiReelSpinDurationMeasureComponent
  {
    public CashSquadSpinDurationMeasureComponent(IDebugDisplay debugDisplay, DefaultMultiEngineReelEngineComponent reelEngineComponent) : base(debugDisplay, reelEngineComponent)
    {
    }

    protected override void OnStart()
    {
      base.OnStart();
      GameEnvironment.SlotState.StartGeneralFreeSpins += OnFreeSpinsBegin;
      GameEnvironment.SlotState.StopGeneralFreeSpins += OnFreeSpinsEnd;
    }

    protected override void OnStop()
    {
      GameEnvironment.SlotState.StartGeneralFreeSpins -= OnFreeSpinsBegin;
      GameEnvironment.SlotState.StopGeneralFreeSpins -= OnFreeSpinsEnd;
      base.OnStop();
    }

    private void OnFreeSpinsBegin(SpinResponseEx obj)
    {
      // Detaches first, so a start without a matching end (the component stopped during free
      // spins) does not attach the handlers twice.
      OnFreeSpinsEnd(obj);
      // Nothing here touches the engine 0 and engine 3 handlers, which only AddSubscriptions and
      // RemoveSubscriptions manage.
      ReelEngineComponent.ReelEngines[4].ReelStarting += ReelEngineOnReelStarting;
      ReelEngineComponent.ReelEngines[4].SlotsStoped += ReelEngineOnSlotsStopped;
    }

    private void OnFreeSpinsEnd(SpinResponseEx obj)
    {
      // With standard events, removing a handler that was never attached has no effect, so this is
      // harmless before any free-spin start.
      ReelEngineComponent.ReelEngines[4].ReelStarting -= ReelEngineOnReelStarting;
      ReelEngineComponent.ReelEngines[4].SlotsStoped -= ReelEngineOnSlotsStopped;
    }

    protected override void AddSubscriptions()
    {
      ReelEngineComponent.ReelEngines[0].ReelStarting += ReelEngineOnReelStarting;
      ReelEngineComponent.ReelEngines[3].SlotsStoped += ReelEngineOnSlotsStopped;
    }

    protected override void RemoveSubscriptions()
    {
      ReelEngineComponent.ReelEngines[0].ReelStarting -= ReelEngineOnReelStarting;
      ReelEngineComponent.ReelEngines[3].SlotsStoped -= ReelEngineOnSlotsStopped;
    }
  }
}
