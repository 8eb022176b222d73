/*
 * Supplies the reel actions used by the bonus flow: a line animation that plays bonus wins and a
 * reel-stop action. On a slot-state init event, it dispatches a registration for the
 * "MakeRequestToStopBonus" transition with a factory that builds the stop action. The factory
 * reads the current response only when it runs, so the stop uses the response available at that
 * moment. Every other event goes to the base handler.
 */
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Actions.Lines;
using BRITEVEX.Machines.Slots.Games.BonusGames.Common;
using Core.Controllers.Infra.Events;
using BRITEVEX.Machines.Slots.Components.Events;
using BRITEVEX.Machines.Slots.Components.Actions.Stop;
using ReelsEngine.BaseGame.Config;

namespace BRITEVEX.Machines.Slots.Components.Actions.Animations
{
	public class BonusAnimationComponent : Slots.Components.Animations.BonusAnimationComponent
	{
		/// <summary>
		/// The stop uses the regular spin config and sound model, plus the game-wide anticipation
		/// config and activator, so bonus stops behave like regular-spin stops.
		/// </summary>
		protected virtual AbstractIntervalAction CreateSlotStopAction(SpinResponseEx r)
		{
			return new SlotStopAction(GameEnvironment.ReelEngine, r.ViewReels, GetRegularSpinConfig(), 
										GameEnvironment.GameConfig.AnticipationConfig, GetRegularSoundModel(),
										GameEnvironment.AnticipatorActivator);
		} 

		protected override AbstractIntervalAction CreateBonusAnimation(BaseActionPlanBuilder apb, SpinResponseEx response)
		{
			return new BonusLineAction(GameEnvironment.ReelEngine, GameEnvironment.SlotEventDispatcher,
										 response.ViewReels, response.WinLines, 
										 GameEnvironment.LineModel, GameEnvironment.LineRenderObject, 
										 GetRegularSpinConfig(), "repeated", GetRegularSoundModel().GetWinSound(), 
										 this.Params.BonusIcons);
		}
		
		/// <summary>
		/// The init event is handled here and reports false; no other event reaches this class's
		/// own logic.
		/// </summary>
		protected override bool HandleEvent(IEvent e)
		{
			var startedEvent = e as Games.Common.SlotState.Events.SlotStateInitEvent;
			if (startedEvent != null)
			{
				OnSlotStateInitEvent();
				return false;
			}

			return base.HandleEvent(e);
		}

		private void OnSlotStateInitEvent()
		{
			// The lambda delays reading CurrentResponse until the transition asks for its
			// animation, so the response need not exist yet at init time.
			var stopParams = new RegisterTransitionAnimationEvent("MakeRequestToStopBonus", "default", () => CreateSlotStopAction(CurrentResponse));
			GameEnvironment.SlotEventDispatcher.Dispatch(stopParams);
		}
	}
}
