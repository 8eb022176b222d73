/*
 * Builds the reel actions for regular spins. The start-spin action is attached lazily to the
 * IdleToMakeRequest transition. The stop action is registered by dispatching a
 * RegisterTransitionAnimationEvent for "MakeRequestToStopRegularSpin" whose factory reads
 * CurrentResponse only when it is invoked. Manual spins and auto spins get different line
 * animations: manual spins use the regular config and wild icons, while auto spins use the
 * free-spin config and whichever sound model the caller's factory supplies.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Networking.Model;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using BRITEVEX.Machines.Slots.Components.Actions.Lines;
using BRITEVEX.Machines.Slots.Components.Actions.Stop;
using BRITEVEX.Machines.Slots.Components.Events;
using Core.Controllers.Infra.Events;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;

namespace BRITEVEX.Machines.Slots.Components.Actions.Animations
{
	public class RegularSpinAnimationComponent : Slots.Components.Animations.RegularSpinAnimationComponent
	{
		public RegularSpinAnimationComponent(ArtEngineComponent artEngineComponent = null) : base(artEngineComponent)
		{
		}

		protected override void CreateStartSpinAnimation(GameStateMachine<SpinResponseEx> sm, BaseActionPlanBuilder apb)
		{
			// Passing the method group means a new StartSpinAction is built each time the
			// transition requests its animation.
			sm.IdleToMakeRequest.SetLazyAnimation(CreateStartSpinAction);
		}

		/// <summary>
		/// Manual-spin wins play the "repeated" animation with the regular spin config, the game's
		/// wild icons and the regular win sound.
		/// </summary>
		protected override AbstractIntervalAction CreateLineAnimation(BaseActionPlanBuilder apb, SpinResponseEx response, System.Func<IReelSoundModel> soundModelFactory)
		{
			return new RegularSpinLineAction(GameEnvironment.ReelEngine, response.ViewReels, response.WinLines, 
										   GameEnvironment.LineModel, GameEnvironment.LineRenderObject, 
										   GetRegularSpinConfig(), "repeated", this.Params.WildIcons, GetRegularSoundModel().GetWinSound());
		}

		/// <summary>
		/// Auto-spin wins use FreeSpinConfig timing. soundModelFactory is called once here, and its
		/// win sound is used.
		/// </summary>
		protected override AbstractIntervalAction CreateAutoSpinsLineAnimation(BaseActionPlanBuilder apb, SpinResponseEx response, System.Func<IReelSoundModel> soundModelFactory)
		{
			return new AutoSpinLineAction(GameEnvironment.ReelEngine, response.WinLines, GameEnvironment.LineModel, GameEnvironment.LineRenderObject, GameEnvironment.GameConfig.FreeSpinConfig, soundModelFactory().GetWinSound());
		}

		/// <summary>
		/// Registration goes through the event dispatcher with a deferred factory, so
		/// CurrentResponse is read when the stop animation is built, not at setup.
		/// </summary>
		protected override void CreateStopAnimation(GameStateMachine<SpinResponseEx> sm, BaseActionPlanBuilder apb)
		{
			var stopParams = new RegisterTransitionAnimationEvent("MakeRequestToStopRegularSpin", "default", () => CreateSlotStopAction(CurrentResponse));
			GameEnvironment.SlotEventDispatcher.Dispatch(stopParams);
		}

		protected virtual AbstractIntervalAction CreateStartSpinAction()
		{
			return new StartSpinAction(GameEnvironment.ReelEngine, GameEnvironment.AnticipatorActivator, GameEnvironment.GameConfig.AnticipationConfig, 
										GameEnvironment.LineRenderObject, GetRegularSoundModel().GetStartSpinSound(), GetRegularSpinConfig());
		}

		/// <summary>
		/// Regular stops combine the regular config and sound with the shared anticipation
		/// settings. Subclasses can override this to change the stop.
		/// </summary>
		protected virtual AbstractIntervalAction CreateSlotStopAction(SpinResponseEx r)
		{
			return new SlotStopAction(GameEnvironment.ReelEngine, r.ViewReels, GetRegularSpinConfig(),  GameEnvironment.GameConfig.AnticipationConfig, 
										GetRegularSoundModel(), GameEnvironment.AnticipatorActivator);
		}
	}
}
