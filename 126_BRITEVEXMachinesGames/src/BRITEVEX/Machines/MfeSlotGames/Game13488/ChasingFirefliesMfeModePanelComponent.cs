/*
 * Sets the mode panel's animation state from the free-spin mode id in the game's initial response.
 * The "animStates" node is looked up once during initialization, and the InitGame exit handler is
 * attached only between start and stop, so the handler relies on that lookup having found the
 * node.
 */
using Monosyne.Events;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Networking.Model.ShowSpinModels;
using BRITEVEX.Machines.Networking.Model.SpinResponseExParts;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Resources.Implementations;

namespace BRITEVEX.Machines.MfeSlotGames.Game13488
{
    public class ChasingFirefliesMfeModePanelComponent : SlotComponentBase
    {
        private ControlNode _animStates;
        protected override void OnInitialize()
        {
            base.OnInitialize();

            _animStates = GameEnvironment.RootScene.BfSearch<ControlNode>("animStates");
        }

        protected override void OnStart()
        {
            base.OnStart();

            StateMachine.InitGame.ParamedExited += OnInitGame;
        }

        protected override void OnStop()
        {
            StateMachine.InitGame.ParamedExited -= OnInitGame;

            base.OnStop();
        }

        private void OnInitGame(SpinResponseEx current, SpinResponseEx previous)
        {
            int id = current.FreeSpinModeId;
            // Mode ids start at zero while state names start at one: mode id 0 sends "case1" and
            // id 2 sends "case3".
            string state = $"case{id + 1}";

            _animStates.StateMachine.SendEvent(new ParamEvent<string>(state));
        }
    }
}
