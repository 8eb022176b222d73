/*
 * Hands the end-of-spin composite handling to the end of the wild node's "show" state when the
 * current response has the wild feature; otherwise it resumes the state machine. The node is found
 * in OnInitialize, so that must run before OnStart subscribes. The subscription ends in OnStop.
 */
using Monosyne;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components.Composite;

namespace BRITEVEX.Machines.Slots.Games.Game297.Slot
{
	internal class KingGoldCompositeEventHandlerComponent : EndSpinCompositeEventHandlerComponent
	{
		private ControlNode _wildFeatureObject;

		public KingGoldCompositeEventHandlerComponent(ComponentFactory componentContext, MachinesEventAggregator eventAggregator, Game game)
			: base(componentContext, eventAggregator, game)
		{
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			_wildFeatureObject = GameEnvironment.RootScene.FindById<ControlNode>("wild");
		}

		protected override void OnStart()
		{
			base.OnStart();
			_wildFeatureObject.StateMachine.FindStateById("show").Finished += OnSlotStopped;
		}

		protected override void OnStop()
		{
			base.OnStop();
			_wildFeatureObject.StateMachine.FindStateById("show").Finished -= OnSlotStopped;
		}

		private void OnSlotStopped()
		{
			// Reads the responses held by MakeRequest at the moment the show state ends.
			if (KingGoldHelper.GetWildFeatureIndex(GameEnvironment.GameStateMachine.MakeRequest.CurrentResponse.ViewReels, Params.WildIcons) >= 0)
			{
				Handle(GameEnvironment.GameStateMachine.MakeRequest.CurrentResponse, GameEnvironment.GameStateMachine.MakeRequest.PreviousResponse);
			}
			else
			{
				StateMachine.Resume();
			}
		}
	}
}
