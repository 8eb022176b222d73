/*
 * Shows the logo once the game leaves its init state. The "explosion" control node is looked up in
 * the root scene at initialization, and the handler is attached on start and detached on stop.
 * Each exit from init sends the show-state event to that node's state machine, so OnInitialize has
 * to run before the first exit.
 */
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Utils;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Events;

namespace BRITEVEX.Machines.MfeSlotGames.Game13487.Components
{
	public class HappyLionCrackItMfeLogoComponent : SlotComponentBase
	{
		private ControlNode _logoContainer;
		
		protected override void OnInitialize()
		{
			base.OnInitialize();
			_logoContainer = GameEnvironment.RootScene.BfSearch<ControlNode>("explosion");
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
			_logoContainer.StateMachine.SendEvent(new ParamEvent<string>(HappyLionCrackItMfeSlotConstants.LogoComponentShowState));
		}
	}
}
