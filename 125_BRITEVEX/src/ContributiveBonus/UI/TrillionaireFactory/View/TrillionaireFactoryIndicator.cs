/*
 * Drives a three-wheel bonus indicator scene by queuing animation steps on named channels of its
 * own AnimationPlayer and by sending events to the scene's state machines. InitIndicator runs
 * first: UpdateSectors sets each wheel's sector state and caches a button state per bonus name,
 * then the current wheel is selected and the button state applied. ChangeIndicator, UpdateStates,
 * UpdateIndicator and UpdateAdditionalState then move wheels, sectors and overlays as bonus data
 * changes, while ShowStageProgressTooltip runs the progress tooltip on its own channel. The shared
 * field _indicatorState holds the current wheel name and must always be a key of
 * _buttonActualStates before UpdateButtonState runs.
 */
using Monosyne.Scene.V3.Widgets;
using System.Collections.Generic;
using Monosyne.Scene.V3;
using Monosyne.Content;
using BRITEVEX.AnimationPlayer.Contracts;
using ContentSystem;
using XLog;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationPlayer.Implementations;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Utils;
using SF.Common.UI;
using BRITEVEX.ContributiveBonus.Api;
using System.Linq;
using BRITEVEX.ContributiveBonus.Model;
using BRITEVEX.ContributiveBonus.Model.Message;
using Linq.Extras;

namespace BRITEVEX.ContributiveBonus.UI.TrillionaireFactory.View
{
	/// <summary>
	/// UI control bound to an indicator scene; node fields are looked up in InitializeComponents
	/// and all animation work goes through the AnimationPlayer created in the constructor.
	/// </summary>
	[SceneResource("ContributiveBonus/TrillionaireFactory/Indicator_0/scene@.object")]
	[SceneResourcePathPattern("ContributiveBonus/TrillionaireFactory/Indicator_{0}/scene@.object")]
	public class TrillionaireFactoryIndicator : UIControlV3, IAnimationPlayerLogger
	{
		public TrillionaireFactoryIndicator(ContainerNode rootNode, IHierarchicContentManager contentManager)
			: base(rootNode, contentManager)
		{
			// The control passes itself as the player's logger, so player messages arrive through
			// Log and LogChannel.
			AnimationPlayer = new BRITEVEX.AnimationPlayer.Implementations.AnimationPlayer(rootNode.GetFramePulse(), 1, this);
			// Filled by UpdateSectors, so it stays empty until InitIndicator or UpdateStates has
			// run.
			_buttonActualStates = new Dictionary<string, string>();
		}


		/// <summary>
		/// Owned by this control and disposed in OnDeinitialize.
		/// </summary>
		public readonly BRITEVEX.AnimationPlayer.Implementations.AnimationPlayer AnimationPlayer;

		private static readonly Logger ErrorLogger = LogManager.Default.GetLogger(
			"TrillionaireFactoryIndicator"
		);

		/// <summary>
		/// Maps a lowercased bonus name to the buttons state, either "default" or "spin_btn".
		/// </summary>
		private readonly Dictionary<string, string> _buttonActualStates;
		/// <summary>
		/// Name of the wheel now shown; empty until the first wheel is chosen, which
		/// GetChangeIndicatorTransition treats as "no previous wheel".
		/// </summary>
		private string _indicatorState = string.Empty;
		/// <summary>
		/// Wheel, sector and coin animations share this channel, so ChangeIndicator stopping it
		/// also cancels queued sector updates.
		/// </summary>
		public const string IndicatorChannel = "TrillionaireFactoryIndicator";
		/// <summary>
		/// Kept separate so tooltip animations are not cut off when IndicatorChannel is stopped.
		/// </summary>
		public const string TooltipIndicatorChannel = "TrillionaireFactoryTooltipIndicator";
		/// <summary>
		/// Overlay animations run here, apart from the wheel switching channel.
		/// </summary>
		public const string JackpotIndicatorChannel = "TrillionaireFactoryJackpotIndicator";
		/// <summary>
		/// Used only for the first sector setup, so that setup does not queue behind or get stopped
		/// with IndicatorChannel work.
		/// </summary>
		private const string InitIndicatorChannel = "TrillionaireFactoryInitIndicator";

		/// <summary>
		/// Order matters: UpdateSectors fills _buttonActualStates before InitIndicatorState reads
		/// it through UpdateButtonState; actualWheel has to match one of the lowercased keys or
		/// that lookup throws.
		/// </summary>
		public void InitIndicator(Dictionary<string, ContributiveBonusState> indicatorStates, string actualWheel)
		{			
			UpdateSectors(indicatorStates, InitIndicatorChannel);
			InitIndicatorState(actualWheel);
		}

		public void ChangeIndicator(string indicatorState)
		{
			// Choosing the wheel already shown does nothing, so no transition replays.
			if (_indicatorState == indicatorState)
				return;

			// Drops any transition or sector steps still queued so the new transition starts at
			// once.
			AnimationPlayer.StopChannel(IndicatorChannel);

			// GetChangeIndicatorTransition is evaluated here, while the action is built, so
			// _indicatorState already holds the new wheel when UpdateButtonState runs in parallel
			// with the transition.
			var parallelAction = new ParallelInterval(
				new WaitStateAction(GetChangeIndicatorTransition(indicatorState), new StateMachineSource(() => _wheels.StateMachine)),
				new FuncIntervalAction(UpdateButtonState, true)
			);
			AnimationPlayer.AddInChannel(IndicatorChannel, parallelAction);
			AnimationPlayer.PlayChannel(IndicatorChannel);
		}

		/// <summary>
		/// Unlike ChangeIndicator, the wheel switch is sent straight to the state machine with no
		/// transition animation, and the button state is applied at once rather than from the
		/// channel.
		/// </summary>
		public void UpdateStates(Dictionary<string, ContributiveBonusState> indicatorStates, string actualWheel)
		{
			// Sector changes are queued and played on IndicatorChannel, so a later ChangeIndicator
			// call can stop them before they finish.
			UpdateSectors(indicatorStates, IndicatorChannel);

			if (_indicatorState != actualWheel)
			{
				_wheels.StateMachine.SendEvent(new ParamEvent<string>(actualWheel));
				_indicatorState = actualWheel;
			}
			UpdateButtonState();
		}

		/// <summary>
		/// showAnim is not read here; whether a sector animates depends only on whether its bonus
		/// is the wheel now shown.
		/// </summary>
		public void UpdateIndicator(ContributiveBonusUpdateStateDto data, bool showAnim)
		{
			// A replace item resets the coin animation node to "default" and then waits for
			// "coin_grab" to finish, so the grab replays even if it was already showing.
			if (data.ItemInfo.IsReplaceType)
			{
				AnimationPlayer.AddInChannel(IndicatorChannel,
					new SeriesAction(
						new ChangeStateAction("default", () => _animations.StateMachine),
						new WaitStateAction("coin_grab", new StateMachineSource(() => _animations.StateMachine))
					)
				);
			}
			else if (data.ItemInfo.IsAddedType)
			{
				// Node ids use the lowercased bonus name, e.g. bonus "Mega" maps to
				// "sectors_mega".
				var wheel = _wheels.FindById<ControlNode>("sectors_" + data.BonusName.ToLower());
				// Position 3 on bonus "Mega" while _indicatorState is "mega" gives "sector3"; on a
				// wheel not in view it gives "sector3_static", so hidden wheels are not animated.
				var state = (data.BonusName.ToLower() == _indicatorState) ? $"sector{data.ItemInfo.Position}" : $"sector{data.ItemInfo.Position}_static";
				// The delay equals the state's duration, so the next queued step on this channel
				// waits until the sector animation ends.
				var time = ActionHelpers.FindStateDuration(wheel, state);
				var action = new SeriesAction(
					new ChangeStateAction(state, () => wheel.StateMachine),
					new DelayAction(time)
				);
				AnimationPlayer.AddInChannel(IndicatorChannel, action);
			}
			// Plays the channel even when neither branch queued a step, which resumes anything
			// already waiting there.
			AnimationPlayer.PlayChannel(IndicatorChannel);
		}

		/// <summary>
		/// Sets the field before sending the event so UpdateButtonState reads the new wheel;
		/// Main_Transition posts the "transition" event to the main node.
		/// </summary>
		private void InitIndicatorState(string actualWheel)
		{
			_indicatorState = actualWheel;
			_wheels.StateMachine.SendEvent(new ParamEvent<string>(actualWheel));
			Main_Transition();
			UpdateButtonState();
		}

		public void ShowStageProgressTooltip(JackpotStageDataModel jackpotStageData)
		{
			// The cast truncates, so a progress of 42.7 is shown as 42%.
			int currentProgress = (int)jackpotStageData.CurrentData.Progress;
			// Sequence: set the bar and label to the current value, wait for "show", animate both
			// from current to updated progress side by side, hold, wait for "hide", then reset the
			// tooltip to "default".
			var action = new SeriesAction(
				new FuncIntervalAction(() => _progressBar.Numeric.SetValues(0f, currentProgress, 100f), true),
				new FuncIntervalAction(() => _points_percent.ChangeText($"{currentProgress}%"), true),
				new WaitStateAction("show", new StateMachineSource(() => _points_tooltip.StateMachine)),
				new ParallelInterval(
					new InterpolateIntervalAction<float>().WithParameters(1000f,
						(float)jackpotStageData.CurrentData.Progress,
						(float)jackpotStageData.UpdatedData.Progress,
						InterpolationStageProgress
					),
					new InterpolateIntervalAction<float>().WithParameters(1000f,
						(float)jackpotStageData.CurrentData.Progress,
						(float)jackpotStageData.UpdatedData.Progress,
						InterpolationPercentageProgress
					)
				),
				new DelayAction(1000f),
				new WaitStateAction("hide", new StateMachineSource(() => _points_tooltip.StateMachine)),
				new ChangeStateAction("default", () => _points_tooltip.StateMachine, true)
			);
			// Each call adds to the end of the tooltip channel, so tooltips shown quickly in a row
			// play one after another.
			AnimationPlayer.AddInChannel(TooltipIndicatorChannel, action);
			AnimationPlayer.PlayChannel(TooltipIndicatorChannel);
		}
		/// <summary>
		/// Callback for the bar interpolation: from 40 to 60 at amount 0.5 it sets the bar to 50 on
		/// a 0 to 100 scale.
		/// </summary>
		private float InterpolationStageProgress(float fromProgress, float toProgress, float amount)
		{
			float current = (float)MathHelper.LinearInterpolation(fromProgress, toProgress, amount);
			_progressBar.Numeric.SetValues(0f, current, 100f);
			return current;
		}

		/// <summary>
		/// Truncates to whole percent for the label, so 40 to 60 at amount 0.25 shows "45%", and 40
		/// to 41 shows "40%" until the amount reaches 1.
		/// </summary>
		private float InterpolationPercentageProgress(float fromProgress, float toProgress, float amount)
		{
			int current = (int)MathHelper.LinearInterpolation(fromProgress, toProgress, amount);
			_points_percent.ChangeText($"{current}%");
			return current;
		}

		/// <summary>
		/// Picks the overlay state for one bonus: overlapping items show the adding or static
		/// overlay, community wins show the taken overlay or reset it, and any other item type
		/// resets it to "default".
		/// </summary>
		public void UpdateAdditionalState(ContributiveBonusUpdateStateDto data, bool showAnim)
		{
			var animState = "default";
			var node = _wheels.FindById<ControlNode>("animations_" + data.BonusName.ToLower());
			if (data.ItemInfo.IsOverlappingType)
			{
				// A null or empty user name is shown as "A player".
				node.FindById<BitmapTextNode>("name_adding_txt").ChangeText(
					data.UserName.IsNullOrEmpty() ? "A player" : data.UserName);
				// For bonus "Super" on the wheel in view with showAnim set this gives
				// "super_adding"; otherwise "super_static", so the overlay stays up without
				// playing.
				animState = (_indicatorState == data.BonusName.ToLower() && showAnim) ? data.BonusName.ToLower() + "_adding" : data.BonusName.ToLower() + "_static";
			}
			else if (data.ItemInfo.IsCommunityWonType)
			{
				node.FindById<BitmapTextNode>("name_txt").ChangeText(
					data.UserName.IsNullOrEmpty() ? "A player" : data.UserName);
				// A community win on a wheel not in view, or without showAnim, clears the overlay
				// to "default" instead of a static state.
				animState = (_indicatorState == data.BonusName.ToLower() && showAnim) ? data.BonusName.ToLower() + "_taken" :"default";
			}
			UpdateAdditionalSector(node, animState);
		}

		/// <summary>
		/// Queues a wait for the node to reach the state and then plays the jackpot channel; calls
		/// add up, so overlay changes play in the order they were requested.
		/// </summary>
		private void UpdateAdditionalSector(ControlNode node, string stateAnim)
		{
			AnimationPlayer.AddInChannel(JackpotIndicatorChannel, new WaitStateAction(stateAnim, new StateMachineSource(() => node.StateMachine)));
			AnimationPlayer.PlayChannel(JackpotIndicatorChannel);
		}

		private void UpdateButtonState()
		{
			// Dictionary indexer: throws KeyNotFoundException when _indicatorState, including the
			// empty start value, is not a key UpdateSectors has written.
			_buttons.StateMachine.SendEvent(new ParamEvent<string>(_buttonActualStates[_indicatorState]));
		}

		/// <summary>
		/// Rebuilds the state of every wheel listed in indicatorStates; bonuses not in the
		/// dictionary keep their last sector state and cached button state.
		/// </summary>
		private void UpdateSectors(Dictionary<string, ContributiveBonusState> indicatorStates, string playerChannel)
		{
			foreach (var type in indicatorStates)
			{
				var state = type.Key.ToLower();
				var wheel = _wheels.FindById<ControlNode>("sectors_" + state );
				// Only added items with a positive value count as filled sectors.
				var addedItems = type.Value.Items.Where(i => i.IsAddedType && i.Value > 0).ToArray();
				// Positions 1 and 4 filled give 4 and thus "sector4_static"; no filled items give
				// -1, which maps to "default".
				var maxPosition = addedItems.Any() ? addedItems.Max(p => p.Position) : -1;
				var animState = (maxPosition >= 0 ) ? $"sector{maxPosition}_static" : "default";
				// The lambda captures the loop's own wheel variable, so each queued action acts on
				// its own wheel when it runs later.
				AnimationPlayer.AddInChannel(playerChannel, new ChangeStateAction(animState, () => wheel.StateMachine));

				// Any empty slot keeps the buttons on "default"; only a wheel with no empty slots
				// gets "spin_btn".
				_buttonActualStates[state] = type.Value.Items.Any(i => i.IsEmptyType) ? "default" : "spin_btn";

				var animationNode = _wheels.FindById<ControlNode>("animations_" + state);
				// An overlapping item shows the static overlay; with none, the overlay is reset,
				// except on "grand", whose overlay is left untouched here.
				if (type.Value.Items.Any(i => i.IsOverlappingType))
				{
					UpdateAdditionalSector(animationNode, state + "_static");
				}
				else if(state != "grand")
				{
					UpdateAdditionalSector(animationNode, "default");
				}
			}
			// A single play call after the loop starts all queued sector changes together.
			AnimationPlayer.PlayChannel(playerChannel);
		}

		/// <summary>
		/// Builds the wheel transition state name and updates _indicatorState as a side effect:
		/// from empty to "mega" returns "mega", and from "super" to "mega" returns "super_to_mega".
		/// </summary>
		private string GetChangeIndicatorTransition(string indicatorState)
		{
			if (_indicatorState == string.Empty)
			{
				_indicatorState = indicatorState;
				return indicatorState;
			}

			var transState = $"{_indicatorState}_to_{indicatorState}";
			_indicatorState = indicatorState;
			return transState;
		}

		/// <summary>
		/// Player messages are logged at Info level through the class-wide logger.
		/// </summary>
		public void Log(string logText)
		{
			ErrorLogger.Log(LogLevel.Info, logText);
		}

		/// <summary>
		/// The channel id is ignored; the text is logged the same way as Log.
		/// </summary>
		public void LogChannel(string logText, string channelId)
		{
			Log(logText);
		}

		/// <summary>
		/// Disposes the player before the base deinitializes the scene, so no queued action runs
		/// against torn-down nodes.
		/// </summary>
		protected override void OnDeinitialize()
		{
			AnimationPlayer.Dispose();
			base.OnDeinitialize();
		}

		/// <summary>
		/// Scene node references; they stay null until InitializeComponents assigns them.
		/// </summary>
		public ControlNode _main;
		public ControlNode _stage;
		public ControlNode _points_tooltip;
		public ControlNode _wheels;
		public ControlNode _animations;
		public RenderTargetNode _render_target_0;
		public RenderTargetNode _render_target_1;
		public ControlNode _buttons;
		public BitmapTextNode _txt_stage;
		public ProgressBarNode _progressBar;
		public BitmapTextNode _points_percent;
		public ControlNode _sectors_super;
		public ControlNode _animations_super;
		public ControlNode _sectors_mega;
		public ControlNode _animations_mega;
		public ControlNode _sectors_grand;
		public ControlNode _render_0;
		public ControlNode _render_1;
		public ButtonNode _btn;
		public ButtonNode _spin_btn;
		public ButtonNode _gems_btn;
		public BitmapTextNode _addedSuper;
		public BitmapTextNode _tookSuper;
		public BitmapTextNode _added;
		public BitmapTextNode _took;
		public BitmapTextNode _animations_supername_adding_txt;
		public BitmapTextNode _animations_meganame_adding_txt;
		public BitmapTextNode _animations_supername_txt;
		public BitmapTextNode _animations_meganame_txt;

		/// <summary>
		/// The following helpers each post one named event to one node's state machine; none of
		/// them touch the channels or _indicatorState.
		/// </summary>
		public void Main_Default()
		{
			_main.PostStateMachineEvent("default");
		}

		public void Main_Transition()
		{
			_main.PostStateMachineEvent("transition");
		}

		public void Main_Game()
		{
			_main.PostStateMachineEvent("game");
		}

		public void Main_Hide()
		{
			_main.PostStateMachineEvent("hide");
		}

		public void Stage_Default()
		{
			_stage.PostStateMachineEvent("default");
		}

		public void Stage_Anim()
		{
			_stage.PostStateMachineEvent("anim");
		}

		public void Stage_Transition()
		{
			_stage.PostStateMachineEvent("transition");
		}

		public void Points_tooltip_Default()
		{
			_points_tooltip.PostStateMachineEvent("default");
		}

		public void Points_tooltip_Show()
		{
			_points_tooltip.PostStateMachineEvent("show");
		}

		public void Points_tooltip_Idle()
		{
			_points_tooltip.PostStateMachineEvent("idle");
		}

		public void Points_tooltip_Hide()
		{
			_points_tooltip.PostStateMachineEvent("hide");
		}

		public void Wheels_Default()
		{
			_wheels.PostStateMachineEvent("default");
		}

		/// <summary>
		/// Posting a wheel event directly does not update _indicatorState or the button state,
		/// unlike ChangeIndicator.
		/// </summary>
		public void Wheels_Grand()
		{
			_wheels.PostStateMachineEvent("grand");
		}

		public void Wheels_GrandToMega()
		{
			_wheels.PostStateMachineEvent("grand_to_mega");
		}

		public void Wheels_GrandToSuper()
		{
			_wheels.PostStateMachineEvent("grand_to_super");
		}

		public void Wheels_Mega()
		{
			_wheels.PostStateMachineEvent("mega");
		}

		public void Wheels_MegaToGrand()
		{
			_wheels.PostStateMachineEvent("mega_to_grand");
		}

		public void Wheels_MegaToSuper()
		{
			_wheels.PostStateMachineEvent("mega_to_super");
		}

		public void Wheels_Super()
		{
			_wheels.PostStateMachineEvent("super");
		}

		public void Wheels_SuperToMega()
		{
			_wheels.PostStateMachineEvent("super_to_mega");
		}

		public void Wheels_SuperToGrand()
		{
			_wheels.PostStateMachineEvent("super_to_grand");
		}

		/// <summary>
		/// Sector helpers pair an animated "sectorN" with a still "sectorN_static" for N from 0 to
		/// 7, matching the names UpdateIndicator and UpdateSectors build.
		/// </summary>
		public void Sectors_super_Default()
		{
			_sectors_super.PostStateMachineEvent("default");
		}

		public void Sectors_super_Sector0()
		{
			_sectors_super.PostStateMachineEvent("sector0");
		}

		public void Sectors_super_Sector0Static()
		{
			_sectors_super.PostStateMachineEvent("sector0_static");
		}

		public void Sectors_super_Sector1()
		{
			_sectors_super.PostStateMachineEvent("sector1");
		}

		public void Sectors_super_Sector1Static()
		{
			_sectors_super.PostStateMachineEvent("sector1_static");
		}

		public void Sectors_super_Sector2()
		{
			_sectors_super.PostStateMachineEvent("sector2");
		}

		public void Sectors_super_Sector2Static()
		{
			_sectors_super.PostStateMachineEvent("sector2_static");
		}

		public void Sectors_super_Sector3()
		{
			_sectors_super.PostStateMachineEvent("sector3");
		}

		public void Sectors_super_Sector3Static()
		{
			_sectors_super.PostStateMachineEvent("sector3_static");
		}

		public void Sectors_super_Sector4()
		{
			_sectors_super.PostStateMachineEvent("sector4");
		}

		public void Sectors_super_Sector4Static()
		{
			_sectors_super.PostStateMachineEvent("sector4_static");
		}

		public void Sectors_super_Sector5()
		{
			_sectors_super.PostStateMachineEvent("sector5");
		}

		public void Sectors_super_Sector5Static()
		{
			_sectors_super.PostStateMachineEvent("sector5_static");
		}

		public void Sectors_super_Sector6()
		{
			_sectors_super.PostStateMachineEvent("sector6");
		}

		public void Sectors_super_Sector6Static()
		{
			_sectors_super.PostStateMachineEvent("sector6_static");
		}

		public void Sectors_super_Sector7()
		{
			_sectors_super.PostStateMachineEvent("sector7");
		}

		public void Sectors_super_Sector7Static()
		{
			_sectors_super.PostStateMachineEvent("sector7_static");
		}

		public void Animations_super_Default()
		{
			_animations_super.PostStateMachineEvent("default");
		}

		public void Animations_super_SuperAdding()
		{
			_animations_super.PostStateMachineEvent("super_adding");
		}

		public void Animations_super_SuperStatic()
		{
			_animations_super.PostStateMachineEvent("super_static");
		}

		public void Animations_super_SuperTaken()
		{
			_animations_super.PostStateMachineEvent("super_taken");
		}

		public void Sectors_mega_Default()
		{
			_sectors_mega.PostStateMachineEvent("default");
		}

		public void Sectors_mega_Sector0()
		{
			_sectors_mega.PostStateMachineEvent("sector0");
		}

		public void Sectors_mega_Sector0Static()
		{
			_sectors_mega.PostStateMachineEvent("sector0_static");
		}

		public void Sectors_mega_Sector1()
		{
			_sectors_mega.PostStateMachineEvent("sector1");
		}

		public void Sectors_mega_Sector1Static()
		{
			_sectors_mega.PostStateMachineEvent("sector1_static");
		}

		public void Sectors_mega_Sector2()
		{
			_sectors_mega.PostStateMachineEvent("sector2");
		}

		public void Sectors_mega_Sector2Static()
		{
			_sectors_mega.PostStateMachineEvent("sector2_static");
		}

		public void Sectors_mega_Sector3()
		{
			_sectors_mega.PostStateMachineEvent("sector3");
		}

		public void Sectors_mega_Sector3Static()
		{
			_sectors_mega.PostStateMachineEvent("sector3_static");
		}

		public void Sectors_mega_Sector4()
		{
			_sectors_mega.PostStateMachineEvent("sector4");
		}

		public void Sectors_mega_Sector4Static()
		{
			_sectors_mega.PostStateMachineEvent("sector4_static");
		}

		public void Sectors_mega_Sector5()
		{
			_sectors_mega.PostStateMachineEvent("sector5");
		}

		public void Sectors_mega_Sector5Static()
		{
			_sectors_mega.PostStateMachineEvent("sector5_static");
		}

		public void Sectors_mega_Sector6()
		{
			_sectors_mega.PostStateMachineEvent("sector6");
		}

		public void Sectors_mega_Sector6Static()
		{
			_sectors_mega.PostStateMachineEvent("sector6_static");
		}

		public void Sectors_mega_Sector7()
		{
			_sectors_mega.PostStateMachineEvent("sector7");
		}

		public void Sectors_mega_Sector7Static()
		{
			_sectors_mega.PostStateMachineEvent("sector7_static");
		}

		public void Animations_mega_Default()
		{
			_animations_mega.PostStateMachineEvent("default");
		}

		public void Animations_mega_MegaAdding()
		{
			_animations_mega.PostStateMachineEvent("mega_adding");
		}

		public void Animations_mega_MegaStatic()
		{
			_animations_mega.PostStateMachineEvent("mega_static");
		}

		public void Animations_mega_MegaTaken()
		{
			_animations_mega.PostStateMachineEvent("mega_taken");
		}

		public void Sectors_grand_Default()
		{
			_sectors_grand.PostStateMachineEvent("default");
		}

		public void Sectors_grand_Sector0()
		{
			_sectors_grand.PostStateMachineEvent("sector0");
		}

		public void Sectors_grand_Sector0Static()
		{
			_sectors_grand.PostStateMachineEvent("sector0_static");
		}

		public void Sectors_grand_Sector1()
		{
			_sectors_grand.PostStateMachineEvent("sector1");
		}

		public void Sectors_grand_Sector1Static()
		{
			_sectors_grand.PostStateMachineEvent("sector1_static");
		}

		public void Sectors_grand_Sector2()
		{
			_sectors_grand.PostStateMachineEvent("sector2");
		}

		public void Sectors_grand_Sector2Static()
		{
			_sectors_grand.PostStateMachineEvent("sector2_static");
		}

		public void Sectors_grand_Sector3()
		{
			_sectors_grand.PostStateMachineEvent("sector3");
		}

		public void Sectors_grand_Sector3Static()
		{
			_sectors_grand.PostStateMachineEvent("sector3_static");
		}

		public void Sectors_grand_Sector4()
		{
			_sectors_grand.PostStateMachineEvent("sector4");
		}

		public void Sectors_grand_Sector4Static()
		{
			_sectors_grand.PostStateMachineEvent("sector4_static");
		}

		public void Sectors_grand_Sector5()
		{
			_sectors_grand.PostStateMachineEvent("sector5");
		}

		public void Sectors_grand_Sector5Static()
		{
			_sectors_grand.PostStateMachineEvent("sector5_static");
		}

		public void Sectors_grand_Sector6()
		{
			_sectors_grand.PostStateMachineEvent("sector6");
		}

		public void Sectors_grand_Sector6Static()
		{
			_sectors_grand.PostStateMachineEvent("sector6_static");
		}

		public void Sectors_grand_Sector7()
		{
			_sectors_grand.PostStateMachineEvent("sector7");
		}

		public void Sectors_grand_Sector7Static()
		{
			_sectors_grand.PostStateMachineEvent("sector7_static");
		}

		public void Animations_Default()
		{
			_animations.PostStateMachineEvent("default");
		}

		public void Animations_CoinGrab()
		{
			_animations.PostStateMachineEvent("coin_grab");
		}

		public void Render_0_Default()
		{
			_render_0.PostStateMachineEvent("default");
		}

		public void Render_0_Show0()
		{
			_render_0.PostStateMachineEvent("show_0");
		}

		public void Render_1_Default()
		{
			_render_1.PostStateMachineEvent("default");
		}

		public void Render_1_Show1()
		{
			_render_1.PostStateMachineEvent("show_1");
		}

		public void Buttons_Default()
		{
			_buttons.PostStateMachineEvent("default");
		}

		public void Buttons_SpinBtn()
		{
			_buttons.PostStateMachineEvent("spin_btn");
		}

		public void Buttons_GemsBtn()
		{
			_buttons.PostStateMachineEvent("gems_btn");
		}

		public void Btn_Up()
		{
			_btn.PostStateMachineEvent("up");
		}

		public void Spin_btn_Up()
		{
			_spin_btn.PostStateMachineEvent("up");
		}

		public void Gems_btn_Up()
		{
			_gems_btn.PostStateMachineEvent("up");
		}

		/// <summary>
		/// Lookups are relative to a parent, so each parent must be assigned before its children:
		/// main first, then its direct children, then nodes inside the wheels, render targets,
		/// buttons and overlays.
		/// </summary>
		protected override void InitializeComponents()
		{
			_main = _sceneObject.FindById<ControlNode>("main");
			_stage = _main.FindById<ControlNode>("stage");
			_points_tooltip = _main.FindById<ControlNode>("points_tooltip");
			_wheels = _main.FindById<ControlNode>("wheels");
			_animations = _main.FindById<ControlNode>("animations");
			_render_target_0 = _main.FindById<RenderTargetNode>("render_target_0");
			_render_target_1 = _main.FindById<RenderTargetNode>("render_target_1");
			_buttons = _main.FindById<ControlNode>("buttons");
			_txt_stage = _stage.FindById<BitmapTextNode>("txt_stage");
			_progressBar = _points_tooltip.FindById<ProgressBarNode>("ProgressBar");
			_points_percent = _points_tooltip.FindById<BitmapTextNode>("points_percent");
			_sectors_super = _wheels.FindById<ControlNode>("sectors_super");
			_animations_super = _wheels.FindById<ControlNode>("animations_super");
			_sectors_mega = _wheels.FindById<ControlNode>("sectors_mega");
			_animations_mega = _wheels.FindById<ControlNode>("animations_mega");
			_sectors_grand = _wheels.FindById<ControlNode>("sectors_grand");
			_render_0 = _render_target_0.FindById<ControlNode>("render_0");
			_render_1 = _render_target_1.FindById<ControlNode>("render_1");
			_btn = _buttons.FindById<ButtonNode>("btn");
			_spin_btn = _buttons.FindById<ButtonNode>("spin_btn");
			_gems_btn = _buttons.FindById<ButtonNode>("gems_btn");
			// These text nodes sit under the super and mega overlay nodes; UpdateAdditionalState
			// reaches the name labels again through its own lookup by id.
			_addedSuper = _animations_super.FindById<BitmapTextNode>("addedSuper");
			_tookSuper = _animations_super.FindById<BitmapTextNode>("tookSuper");
			_added = _animations_mega.FindById<BitmapTextNode>("added");
			_took = _animations_mega.FindById<BitmapTextNode>("took");
			_animations_supername_adding_txt = _animations_super.FindById<BitmapTextNode>("name_adding_txt");
			_animations_meganame_adding_txt = _animations_mega.FindById<BitmapTextNode>("name_adding_txt");
			_animations_supername_txt = _animations_super.FindById<BitmapTextNode>("name_txt");
			_animations_meganame_txt = _animations_mega.FindById<BitmapTextNode>("name_txt");
			// The base call comes after every field is assigned.
			base.InitializeComponents();
		}
	}
}
