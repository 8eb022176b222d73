/*
 * Builds the free-fall state machine for the slot. On stop, it ends any unfinished action on the
 * three transitions into a respin: from regular, free and gift spins. An action is ended only when
 * it exists and is not yet done.
 */
using Monosyne;

using ReelsEngine.BaseGame.StateMachine;

using BRITEVEX.AutofacExtensions.Factories;

using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;

namespace BRITEVEX.Machines.Slots.FreeFallSlot.Components
{
  internal class GameStateMachineComponent : Slots.Components.GameStateMachineComponent
  {
    /// <summary>
    /// Taken from the service components holder, so this class and its subclasses can pass it to
    /// the state machine they create.
    /// </summary>
    protected readonly Game Game;

    public GameStateMachineComponent(
      ServiceComponentsHolder serviceComponentsHolder,
      ICommandFactory commandFactory,
      FeatureManagerComponent featureManagerComponent = null)
      : base(serviceComponentsHolder, commandFactory, featureManagerComponent)
    {
      Game = serviceComponentsHolder.Game;
    }

    protected override GameStateMachine<SpinResponseEx> CreateGameStateMachine()
    {
      // Passes the root scene's frame pulse and this component along with the game.
      return new FreeFallGameStateMachine<SpinResponseEx>(Game, GameEnvironment.RootScene.GetFramePulse(), this);
    }

    protected override void DoStop()
    {
      var fsm = StateMachine as FreeFallGameStateMachine<SpinResponseEx>;
      // The null check covers transitions that never started an action, and IsDone keeps a
      // finished action from being ended again.
      if (fsm.RegularSpinToRespin.Action != null && !fsm.RegularSpinToRespin.Action.IsDone)
        fsm.RegularSpinToRespin.Action.End();

      if (fsm.FreeSpinToRespin.Action != null && !fsm.FreeSpinToRespin.Action.IsDone)
        fsm.FreeSpinToRespin.Action.End();

      if (fsm.GiftSpinToRespin.Action != null && !fsm.GiftSpinToRespin.Action.IsDone)
        fsm.GiftSpinToRespin.Action.End();
    }
  }
}
