/*
 * Builds the reel actions for free spins, gift spins and scatter wins. Every stop action goes
 * through CreateSlotStopAction, which takes the spin config and sound model as parameters.
 * Begin-free-spin stops use the regular config and sound. Gift stops use the gift config with
 * free-spin sound. Stops during free spins choose free-spin or regular settings depending on
 * whether the free spins were interrupted. OnInitialize attaches the gift stop as a lazy animation
 * on the state machine after base initialization has run.
 */
using ReelsEngine;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Actions.Lines;
using BRITEVEX.Machines.Slots.Components.Actions.Stop;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using SF.Common.UI;
using Monosyne;
using BRITEVEX.Machines.UI.Popups;


namespace BRITEVEX.Machines.Slots.Components.Actions.Animations
{
	public class FreespinAnimationComponent : Slots.Components.Animations.FreespinAnimationComponent
	{
		public FreespinAnimationComponent()
			:base(null)
		{
		}
		
		protected override void OnInitialize()
		{
			base.OnInitialize();

			// The lazy factory receives the response when the transition runs. Gift stops pair
			// GiftSpinConfig with the free-spin sound model.
			GameEnvironment.GameStateMachine.MakeRequestToStopGift.SetLazyAnimation(r => CreateSlotStopAction(r, GameEnvironment.GameConfig.GiftSpinConfig, GameEnvironment.FreeSpinSoundModel));
		}

		/// <summary>
		/// The stop that begins free spins still uses the regular config and sound model, and only
		/// the current response's reels matter.
		/// </summary>
		protected override AbstractIntervalAction CreateMakeRequestToStopBeginFreeSpinAnimation(BaseActionPlanBuilder apb, SpinResponseEx current, SpinResponseEx previous)
		{
			return CreateSlotStopAction(current, GetRegularSpinConfig(), GetRegularSoundModel());
		}

		protected override AbstractIntervalAction CreateFreeSpinAnimation(BaseActionPlanBuilder apb, SpinResponseEx response)
		{
			return BuildFreeSpinLineAction(response, GameEnvironment.GameConfig.FreeSpinConfig);
		}

		protected override AbstractIntervalAction CreateGiftFreeSpinAnimation(BaseActionPlanBuilder apb, SpinResponseEx response)
		{
			return BuildFreeSpinLineAction(response, GameEnvironment.GameConfig.GiftSpinConfig);
		}

		/// <summary>
		/// Shared by the free-spin and gift-spin line animations, which differ only in the config
		/// passed in. The win sound always comes from the free-spin sound model.
		/// </summary>
		protected virtual AbstractIntervalAction BuildFreeSpinLineAction(SpinResponseEx response, ISpinConfig spinConfig)
		{
			return new FreeSpinLineAction(GameEnvironment.ReelEngine, response.WinLines,
											   GameEnvironment.LineModel, GameEnvironment.LineRenderObject,
											   spinConfig, 
											   GameEnvironment.FreeSpinSoundModel.GetWinSound());
		}

		/// <summary>
		/// Scatter wins take their timing from FreeSpinConfig, but both the win sound and the
		/// start-spin sound come from the regular sound model.
		/// </summary>
		protected override AbstractIntervalAction CreateScatterAnimation(BaseActionPlanBuilder apb, SpinResponseEx response)
		{
			return new ScatterLineAction(GameEnvironment.ReelEngine, response.ViewReels, response.WinLines, 
											   GameEnvironment.LineModel, GameEnvironment.LineRenderObject, 
											   GameEnvironment.GameConfig.FreeSpinConfig, "repeated", 
											   GetRegularSoundModel().GetWinSound(), GetRegularSoundModel().GetStartSpinSound(), 
											   this.Params.ScatterIcons);
		}

		protected override AbstractIntervalAction MakeRequestToStopFreeSpinsAnimation(BaseActionPlanBuilder apb, SpinResponseEx current, SpinResponseEx previous)
		{
			// If the free spins were not interrupted, the stop uses free-spin config and sound.
			// Otherwise both fall back to the regular ones, so a resumed session stops like a
			// regular spin.
			var isFreeSpinNotInterrupted = FreeSpinWasNotInterrupted(current, previous);
			var spinConfig = isFreeSpinNotInterrupted 
							? GameEnvironment.GameConfig.FreeSpinConfig
							: GetRegularSpinConfig();
			var soundModel = isFreeSpinNotInterrupted
							? GameEnvironment.FreeSpinSoundModel
							: GetRegularSoundModel();

			return CreateSlotStopAction(current, spinConfig, soundModel);
		}

		protected virtual AbstractIntervalAction CreateSlotStopAction(SpinResponseEx response, ISpinConfig spinConfig,
																		IReelSoundModel soundModel)
		{
			return new SlotStopAction(GameEnvironment.ReelEngine, response.ViewReels, spinConfig,
										GameEnvironment.GameConfig.AnticipationConfig, soundModel,
										GameEnvironment.AnticipatorActivator);
		}

		/// <summary>
		/// The start-spin sound is always the free-spin one, whatever spinConfig the caller passes.
		/// </summary>
		protected override AbstractIntervalAction CreateStartSpinAnimation(BaseActionPlanBuilder apb, ISpinConfig spinConfig)
		{
			return new StartSpinAction(GameEnvironment.ReelEngine, GameEnvironment.AnticipatorActivator,
										GameEnvironment.GameConfig.AnticipationConfig, GameEnvironment.LineRenderObject, 
										GameEnvironment.FreeSpinSoundModel.GetStartSpinSound(),
										spinConfig);
		}
	}
}
