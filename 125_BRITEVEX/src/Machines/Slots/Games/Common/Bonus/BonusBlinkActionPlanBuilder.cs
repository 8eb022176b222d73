using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Asserter.Exceptions;
using ReelsEngine;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using Monosyne.Actions.Interval.Animations;
using ReelsEngine.Lines;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.Components.Actions.Lines;
using BRITEVEX.Machines.Slots.Components.Actions.Stop;
using BRITEVEX.Machines.Slots.Components.Animations;
using BRITEVEX.Machines.Slots.Games.Common.Bonus;
using BRITEVEX.SlotEventDispatcher;
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.ReelsEngine;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Games.Common.Bonus
{
	/// <summary>
	/// Supplies a regular-wild plan builder whose anticipated-stop plan is a
	/// BonusBlinkSlotStopAction, and a component that installs that builder into the game
	/// environment. A bonus animation component sets the bonus-to-idle transition to repeat a blink
	/// of the win-line cells that hold icon 0, but only outside autospins and free spins. All other
	/// plans come from the inherited builders.
	/// </summary>
	internal class BonusBlinkActionPlanBuilder: RegularWildActionPlanBuilder
	{
		private readonly ReelEngine _engine;
		private readonly IReelAnimationActivator _anticipatorActivator;

		public BonusBlinkActionPlanBuilder(ReelEngine engine,
				ISlotEventDispatcher slotEventDispatcher,
				ILineModel lineModel,
				IReelsLinesObject lineRenderer,
				string animationName,
				IReelAnimationActivator anticipatorActivator,
				IReelAnimationActivator wildActivator,
				IReelAnimationActivator featureActivator,
				List<int> wildIcons,
				List<int> scatterIcons,
				IWildEnumerator wildEnumerator
			) :
				base(engine,
					slotEventDispatcher,
					lineModel,
					lineRenderer,
					animationName,
					anticipatorActivator,
					wildActivator,
					featureActivator,
					wildIcons: wildIcons,
					scatterIcons: scatterIcons,
					enumerator: wildEnumerator
				)
		{
			_engine = engine;
			_anticipatorActivator = anticipatorActivator;
		}

		public override AbstractIntervalAction BuildStopAnticipatedSpinPlan(List<List<int>> viewReels, IAnticipationConfig config, ISpinConfig spinConfig, IReelSoundModel sounds)
		{
			// Only the anticipated-stop plan is replaced, and it is given a fixed array holding 0
			// along with the same anticipator used by the base builder.
			return new BonusBlinkSlotStopAction(_engine, viewReels, SlotEventDispatcher, spinConfig, config, sounds, _anticipatorActivator, new[] { 0 });
		}
	}

	public class BonusBlinkActionPlanBuilderComponent : ActionPlanBuilderComponent
	{
		protected override void OnInitialize()
		{
			// The builder is created with an empty animation name and a BaseWildEnumerator built
			// with 1, and it replaces whatever builder the environment held.
			GameEnvironment.ActionPlanBuilder = new BonusBlinkActionPlanBuilder(
				GameEnvironment.ReelEngine,
				GameEnvironment.SlotEventDispatcher,
				GameEnvironment.LineModel,
				GameEnvironment.LineRenderObject,
				string.Empty,
				GameEnvironment.AnticipatorActivator,
				GameEnvironment.WildActivator,
				GameEnvironment.FeatureActivator,
				wildIcons: Params.WildIcons,
				scatterIcons: Params.ScatterIcons,
				wildEnumerator: new BaseWildEnumerator(1));
		}
	}

	internal class SilentLoopPostBonusBlinkingAnimationComponent : BonusAnimationComponent
	{
		protected override void OnInitialize()
		{
			base.OnInitialize();

			// The builder is fetched once here and captured by the transition factory, so it must
			// already be installed when this component initialises.
			var apb = GameEnvironment.GetActionPlanBuilder<BaseActionPlanBuilder>();
			GameEnvironment.GameStateMachine.BonusToIdle
				.SetLazyAnimation<BonusToIdle<SpinResponseEx>>(r =>
				{
					// During autospins or free spins the transition gets a zero-length delay, so
					// no looping blink holds up the next spin.
					if ((!GameEnvironment.SlotState.IsAutospins) && (!GameEnvironment.SlotState.IsFreespins))
					{
						return CreatePostBonusAnimation(apb, r);
					}
					return new BRITEVEX.AnimationActions.DelayAction(0.0f);
				});
		}
		
		/// <summary>
		/// Builds the loop from the response's view reels and win lines, the regular spin config,
		/// the "repeated" animation and the regular win sound.
		/// </summary>
		protected virtual AbstractIntervalAction CreatePostBonusAnimation(BaseActionPlanBuilder apb, SpinResponseEx response)
		{
			return new SilentLoopPostBonusBlinkingLineAction(
				GameEnvironment.ReelEngine,
				response.ViewReels,
				response.WinLines,
				GameEnvironment.LineModel,
				GameEnvironment.LineRenderObject,
				GetRegularSpinConfig(),
				"repeated",
				GetRegularSoundModel().GetWinSound());
		}
	}

	internal class SilentLoopPostBonusBlinkingLineAction: BaseAnimWinLineAction
	{
		public SilentLoopPostBonusBlinkingLineAction(ReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, string animation, SoundPlayerNode winSound) :
			base(engine, winLines, viewReels, lineModel, lineRenderer, config, winSound, animation)
		{ }

		protected override AbstractIntervalAction Build()
		{
			var s = new SeriesAction(
				new SingleLineBlinkAction(
					Engine,
					WinLines,
					LineModel,
					LineRenderer,
					Config,
					Animation,
					CreateAnimationItem())
				);

			// The single-line blink series is wrapped in a RepeatInterval with a count of 0 and
			// then in an outer series.
			return new SeriesAction(new RepeatInterval(s, 0));
		}


		private AnimationLinesDataItem CreateAnimationItem()
		{
			var items = new AnimationLinesDataItem();

			// Each value is a flat cell index taken from the win lines. Distinct adds a cell
			// shared by several lines only once. Example: with 5 reels, index 7 maps to reel 2,
			// row 1.
			foreach (var time in WinLines.SelectMany(p => p.IconsIndexes).Distinct())
			{
				int reelPosition = time % Engine.ReelConfig.ReelCount;
				int positionInReel = time / Engine.ReelConfig.ReelCount;
				int icon = ViewReels[reelPosition][positionInReel];

				// Only cells that hold icon 0 get a yellow bound line and an icon entry, so win
				// lines without icon 0 add nothing.
				if (icon == 0)
				{
					items.LinesBatch.Add(new ColoringLine(Color.Yellow, LineModel.GetSymbolBoundLine(time).Line));
					items.IconsBatch.Add(new IconIndex(reelPosition, positionInReel, icon, true));
				}
			}

			return items;
		}
	}
}
