/*
 * Runs the spin phase of the mini-game popup and reflects jackpot stage data on screen. OnSpin
 * starts the spin once. It disables the buttons, raises Spin with the current state key, and
 * builds the light rotation through InitLights. Then it queues one action sequence on
 * MiniGameChannel. InitializeWheelWin sets _initializeOffset from the state passed to SetData.
 * CalculateStoppingSector and the two jackpot checks compare against that offset. SetJackpotData
 * sets _isInfoMode, and while it is true the back button does nothing. The one-line methods at the
 * end post fixed event names to the state machines of the child nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ContentSystem.Scenes;
using Linq.Extras;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Fsm;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.Core.Ioc;
using SF.Common.UI;
using BRITEVEX.AnimationActions.SectorWheelRotationAnimation;
using BRITEVEX.AnimationActions.SectorWheelRotationAnimation.Contracts;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.CommonViews.Rotation;
using BRITEVEX.ContributiveBonus.Api;
using BRITEVEX.ContributiveBonus.Model;
using BRITEVEX.Controls.Api;
using XLog;

namespace BRITEVEX.ContributiveBonus.UI.TrillionaireFactory.View
{
	public partial class TrillionaireFactoryMiniGame : PopupV3<global::Monosyne.Unit>, IAnimationPlayerLogger
	{
		/// <summary>
		/// Starts the spin on the first call only. The order of steps matters: InitLights must run
		/// before the sequence is built, because StartSectorWheelRotationAction takes the value of
		/// _lightRotationAnimation at construction time.
		/// </summary>
		private void OnSpin()
		{
			// _isSpinStarted is set to true and is not cleared in this code, so every later tap is
			// ignored.
			if (_isSpinStarted)
			{
				return;
			}
			// Both buttons are disabled before Spin is raised, so any handler of Spin sees a popup
			// that takes no more input.
			_btn.Disabled = true;
			_btn_backToGame.Disabled = true;
			_isSpinStarted = true;
			Btn_back_to_game_HideBtn();
			HideSpinTooltip();
			// Spin receives the key of the pair stored by SetData, so SetData must have been
			// called first.
			Spin.Invoke(_wheelStates.Key);
			InitLights();
			// The sequence runs in three steps. First, the intro lights, the "mini_game" state and
			// the "spin_hide" state run together, and the step ends when the longest of them ends.
			// Next comes the "shadow" state. Last, the light rotation starts clockwise.
			AnimationPlayer.AddInChannel(MiniGameChannel, new SeriesAction(new AbstractIntervalAction[]
			{
				new ParallelInterval(new AbstractIntervalAction[]
				{
					CreateIntroLightning(),
					new ChangeStateAction("mini_game", () => _lady_states.StateMachine, false),
					new ChangeStateAction("spin_hide", () => _btn_states.StateMachine, false)
				}),
				new ChangeStateAction("shadow", () => _shadow.StateMachine, false),
				new StartSectorWheelRotationAction(this._lightRotationAnimation, WheelSpinDirection.Clockwise)
			}));
			// Nothing plays until the channel is started here, after the sequence has been queued.
			AnimationPlayer.PlayChannel(MiniGameChannel);
		}

		/// <summary>
		/// The method is async void, so callers do not wait for it. _isSpinTooltipShown turns true
		/// only after the "anim" event has completed. If HideSpinTooltip is called while the
		/// animation is still running, it takes the Tooltip_Default branch.
		/// </summary>
		private async void ShowSpinTooltip()
		{
			await _tooltip.PostStateMachineEventAsync("anim", CancellationToken.None);
			_isSpinTooltipShown = true;
		}

		/// <summary>
		/// Closes the tooltip if it was fully shown. Otherwise it resets the tooltip to its default
		/// state, which also covers a tooltip that was never shown.
		/// </summary>
		private void HideSpinTooltip()
		{
			if (_isSpinTooltipShown)
			{
				Tooltip_Close();
			}
			else
			{
				Tooltip_Default();
			}
		}
		
		/// <summary>
		/// Callback for interpolation: it sets the background sound volume as a side effect and
		/// returns the same value. For example, from 0 to 1 at amount 0.25 gives a volume of 0.25.
		/// </summary>
		private float InterpolationBgSound(float fromProgress, float toProgress, float amount)
		{
			var value = MathHelper.LinearInterpolation(fromProgress, toProgress, amount);
			_bgSoundNode.SoundModel.Volume = value;
			return value;
		}

		/// <summary>
		/// Moves the stage progress bar on a fixed 0–100 scale. For example, from 20 to 60 at
		/// amount 0.5 puts the bar at 40.
		/// </summary>
		private float InterpolationStageProgress(float fromProgress, float toProgress, float amount)
		{
			var value = MathHelper.LinearInterpolation(fromProgress, toProgress, amount);
			_progress_bar.Numeric.SetValues(0f, value, 100f);
			return value;
		}

		/// <summary>
		/// The value is cut down to an int before it is shown and returned, so from 10 to 50 at
		/// amount 0.99 gives 49.6, which shows as "49%".
		/// </summary>
		private float InterpolationPercentageProgress(float fromProgress, float toProgress, float amount)
		{
			var percentageValue = (int) MathHelper.LinearInterpolation(fromProgress, toProgress, amount);
			_points_percent.ChangeText(string.Format("{0}%", percentageValue));
			return percentageValue;
		}

		/// <summary>
		/// True only when three things hold: the jackpot is visible, the win position equals the
		/// start offset, and the win type is anything other than "COMMUNITY_WON".
		/// </summary>
		private bool UserNotWonJp(ContributiveBonusWinDto winDto)
		{
			var isWinOffset = _initializeOffset == winDto.Position;
			return _isJackpotVisible && isWinOffset && winDto.Type != "COMMUNITY_WON";
		}

		/// <summary>
		/// The mirror of UserNotWonJp. True when the jackpot is hidden, the win position equals the
		/// start offset, and the type is exactly "COMMUNITY_WON".
		/// </summary>
		private bool UserWonHiddenJp(ContributiveBonusWinDto winDto)
		{
			var isWinOffset = _initializeOffset == winDto.Position;
			return !_isJackpotVisible && isWinOffset && winDto.Type == "COMMUNITY_WON";
		}

		/// <summary>
		/// Maps a wheel sector to a light index. Each sector step is worth 5 lights, shifted by −2
		/// and then by a random 0–4, so the result lands within ±2 of that base. Example with
		/// LightSectorsAmount 40, offset 1, position 3 and random 0: (2*5 − 2 + 0 − 40) % 40 = −32,
		/// and Abs gives 32.
		/// </summary>
		private int CalculateStoppingSector(int sectorWinPosition)
		{
			// Random.Next(5) returns 0 to 4, so each call can stop on a different light.
			var randomOffset = new Random().Next(5);
			// Subtracting LightSectorsAmount before the remainder keeps small results negative. C#
			// % keeps the sign of the left operand, so Math.Abs below turns the result into an
			// index.
			var value = ((sectorWinPosition - _initializeOffset) * 5 - 2 + randomOffset - LightSectorsAmount) % LightSectorsAmount;
			return Math.Abs(value);
		}

		/// <summary>
		/// Builds one parallel step: the default lights are hidden while every indicator node waits
		/// for its intro state. The step ends only when every node has reached that state.
		/// </summary>
		private AbstractIntervalAction CreateIntroLightning()
		{
			var intervalActions = new List<AbstractIntervalAction>();
			intervalActions.Add(new ChangeStateAction("hide_lights", () => _default_lights.StateMachine, false));
			// Finds the indicator nodes by the "indicator_anim_{0}" name pattern, starting from 0.
			// The same lookup is used in InitLights, so both see the same nodes.
			var lights = _main.GetAllChildByPattern<ControlNode>("indicator_anim_{0}", 0).ToArray();
			for (var i = 0; i < lights.Length; i++)
			{
				var light = lights[i];
				// The state name is "intro_" plus the lowercased key. For example, a key of "Mega"
				// gives "intro_mega", which matches the states posted by the Indicator_anim_*
				// methods.
				intervalActions.Add(new WaitStateAction("intro_" + _wheelStates.Key.ToLower(), new StateMachineSource(() => light.StateMachine)));
			}
			return new ParallelInterval(intervalActions);
		}

		/// <summary>
		/// Builds a new light rotation animation and stores it in _lightRotationAnimation. Each
		/// call replaces the one stored before.
		/// </summary>
		private void InitLights()
		{
			// The wheel is divided into LightSectorsAmount sectors, one per light, over a new node
			// that wraps the game of _wheel_fun.
			var loader = SectorWheelRotationAnimationBuilder.CreateBuilder(new AbstractNode(_wheel_fun.Game), LightSectorsAmount);
			loader.SetAccelerationDuration(10f);
			loader.SetMaxVelocity(0.25f);
			// Per-update behaviour that drives the indicator nodes. It receives the same
			// lowercased key used for their intro states.
			var lightUpdatable = new TrillionaireFactoryLightUpdateBehaviour(_main.GetAllChildByPattern<ControlNode>("indicator_anim_{0}", 0).ToArray(), _wheelStates.Key.ToLower());
			var tickerIndicators = new[]
			{
				_sound_ticker_0,
				_sound_ticker_1,
				_sound_ticker_2
			};
			// Spreads ticker sound playback over the three sound nodes as sectors pass.
			var tickerUpdatable = new TrillionaireFactoryTickerBehaviour(LightSectorsAmount, tickerIndicators);
			loader.AddUpdateBehavior(lightUpdatable);
			loader.AddUpdateBehavior(tickerUpdatable);
			_lightRotationAnimation = loader.Build();
		}

		/// <summary>
		/// Sets up the prize wheel with 8 sectors. It records the start sector in
		/// _initializeOffset, which the stop and jackpot checks read later. It reads _wheelStates,
		/// so SetData must come first.
		/// </summary>
		private void InitializeWheelWin()
		{
			var builder = SectorWheelRotationAnimationBuilder.CreateBuilder(_wheel_fun, 8);
			_initializeOffset = GetStartWheelPosition();
			builder.SetStartSectorNumber(_initializeOffset);
			builder.Build();
		}

		/// <summary>
		/// Picks the item with the smallest positive Value and returns its Position. Items with a
		/// Value of zero or below are skipped. For example, Values {0, 50, 20} at Positions {0, 1,
		/// 2} give Position 2. If no item has a positive Value, the result is 0.
		/// </summary>
		private int GetStartWheelPosition()
		{
			var loseParts = _wheelStates.Value.Items.Where(i => i.Value > 0).ToArray();
			if (!loseParts.Any())
			{
				return 0;
			}
			var item = loseParts.MinBy(i => i.Value, null);
			return item.Position;
		}

		/// <summary>
		/// Stores the key and state pair that the spin, the lights, the start position and
		/// TryClosePopup all read.
		/// </summary>
		public void SetData(KeyValuePair<string, ContributiveBonusState> data)
		{
			_wheelStates = data;
		}

		/// <summary>
		/// A null model means there is no stage data. In that case the stage runs its "anim" state
		/// and both texts are cleared, while the progress bar and percent keep their earlier
		/// values.
		/// </summary>
		public void SetJackpotData(JackpotStageDataModel jackpotStageData, bool allowTransition)
		{
			if (jackpotStageData != null)
			{
				// allowTransition only decides which stage animation plays. The texts and the
				// progress are filled the same way in both cases.
				if (allowTransition)
				{
					Stage_Transition();
				}
				else
				{
					Stage_Default();
				}
				_txt_stage.TextRenderer.Text = jackpotStageData.CurrentData.Level.ToString();
				_txt_amount.TextRenderer.Text = jackpotStageData.CurrentData.NextStageReward.ToCommaSeparatedString();
				_progress_bar.Numeric.SetValues(0f, (float) jackpotStageData.CurrentData.Progress, 100f);
				// The percent label cuts Progress down to an int, so a Progress of 42.9 shows as
				// "42%" while the bar is set to 42.9.
				_points_percent.ChangeText(string.Format("{0}%", (int) jackpotStageData.CurrentData.Progress));
				// While _isInfoMode is true, OnBackButton does nothing. Only the next
				// SetJackpotData with a non-null model changes this flag.
				_isInfoMode = jackpotStageData.IsStageModelChanged;
			}
			else
			{
				Stage_Anim();
				_txt_amount.TextRenderer.Text = string.Empty;
				_txt_stage.TextRenderer.Text = string.Empty;
			}
		}

		/// <summary>
		/// Back presses are ignored in info mode. Otherwise the popup closes after its hide
		/// animation.
		/// </summary>
		protected override void OnBackButton()
		{
			if (_isInfoMode)
			{
				return;
			}
			ClosePopup();
		}

		/// <summary>
		/// Closes the popup if any item has IsEmptyType. Otherwise it only sets the info mode
		/// buttons to false and keeps the popup open.
		/// </summary>
		public void TryClosePopup()
		{
			if (_wheelStates.Value.Items.Any(i => i.IsEmptyType))
			{
				ClosePopup();
				return;
			}
			UpdateInfoModeButtons(false);
		}

		/// <summary>
		/// Waits for the "hide" state of the main node and then calls the base back handler
		/// directly. That call skips the _isInfoMode check in the override. The method is async
		/// void, so callers return before the popup has closed.
		/// </summary>
		private async void ClosePopup()
		{
			await this._main.PostStateMachineEventAsync("hide", CancellationToken.None);
			base.OnBackButton();
		}

		/// <summary>
		/// Part of IAnimationPlayerLogger: it writes animation player messages at Info level.
		/// </summary>
		public void Log(string logText)
		{
			ErrorLogger.Log(LogLevel.Info, logText, null);
		}

		/// <summary>
		/// The channel id is dropped, and only the text is logged.
		/// </summary>
		public void LogChannel(string logText, string channelId)
		{
			Log(logText);
		}

		/// <summary>
		/// Disposes the animation player before the base clean-up runs.
		/// </summary>
		protected override void OnDeinitialize()
		{
			AnimationPlayer.Dispose();
			base.OnDeinitialize();
		}

		private void OnInfoButtonClicked()
		{
			InfoButtonClicked();
		}

		/// <summary>
		/// Each of these methods posts one fixed event name to one node's state machine and does
		/// not wait for it. An event name must match a state defined on that node.
		/// </summary>
		public void Main_Default() { _main.PostStateMachineEvent("default"); }
		public void Main_Transition() { _main.PostStateMachineEvent("transition"); }
		public void Main_Game() { _main.PostStateMachineEvent("game"); }
		public void Main_Hide() { _main.PostStateMachineEvent("hide"); }
		public void Wheel_bg_Default() { _wheel_bg.PostStateMachineEvent("default"); }
		public void Wheel_bg_SuperBg() { _wheel_bg.PostStateMachineEvent("super_bg"); }
		public void Wheel_bg_MegaBg() { _wheel_bg.PostStateMachineEvent("mega_bg"); }
		public void Wheel_bg_GrandBg() { _wheel_bg.PostStateMachineEvent("grand_bg"); }
		public void Sectors_Default() { _sectors.PostStateMachineEvent("default"); }
		public void Sectors_Sector0Static() { _sectors.PostStateMachineEvent("sector0_static"); }
		public void Sectors_Sector1Static() { _sectors.PostStateMachineEvent("sector1_static"); }
		public void Sectors_Sector2Static() { _sectors.PostStateMachineEvent("sector2_static"); }
		public void Sectors_Sector3Static() { _sectors.PostStateMachineEvent("sector3_static"); }
		public void Sectors_Sector4Static() { _sectors.PostStateMachineEvent("sector4_static"); }
		public void Sectors_Sector5Static() { _sectors.PostStateMachineEvent("sector5_static"); }
		public void Sectors_Sector6Static() { _sectors.PostStateMachineEvent("sector6_static"); }
		public void Sectors_Sector7Static() { _sectors.PostStateMachineEvent("sector7_static"); }
		public void Default_lights_Default() { _default_lights.PostStateMachineEvent("default"); }
		public void Default_lights_HideLights() { _default_lights.PostStateMachineEvent("hide_lights"); }
		public void Additional_sectors_Default() { _additional_sectors.PostStateMachineEvent("default"); }
		public void Additional_sectors_MegaAdding() { _additional_sectors.PostStateMachineEvent("mega_adding"); }
		public void Additional_sectors_MegaStatic() { _additional_sectors.PostStateMachineEvent("mega_static"); }
		public void Additional_sectors_MegaTaken() { _additional_sectors.PostStateMachineEvent("mega_taken"); }
		public void Additional_sectors_SuperAdding() { _additional_sectors.PostStateMachineEvent("super_adding"); }
		public void Additional_sectors_SuperStatic() { _additional_sectors.PostStateMachineEvent("super_static"); }
		public void Additional_sectors_SuperTaken() { _additional_sectors.PostStateMachineEvent("super_taken"); }
		public void Shadow_Hidden() { _shadow.PostStateMachineEvent("hidden"); }
		public void Shadow_Shadow() { _shadow.PostStateMachineEvent("shadow"); }
		public void Shadow_ShadowSector0() { _shadow.PostStateMachineEvent("shadow_sector_0"); }
		public void Shadow_ShadowSectorJp0() { _shadow.PostStateMachineEvent("shadow_sector_jp_0"); }
		public void Shadow_ShadowSector1() { _shadow.PostStateMachineEvent("shadow_sector_1"); }
		public void Shadow_ShadowSectorJp1() { _shadow.PostStateMachineEvent("shadow_sector_jp_1"); }
		public void Shadow_ShadowSector2() { _shadow.PostStateMachineEvent("shadow_sector_2"); }
		public void Shadow_ShadowSector3() { _shadow.PostStateMachineEvent("shadow_sector_3"); }
		public void Shadow_ShadowSector4() { _shadow.PostStateMachineEvent("shadow_sector_4"); }
		public void Shadow_ShadowSector5() { _shadow.PostStateMachineEvent("shadow_sector_5"); }
		public void Shadow_ShadowSector6() { _shadow.PostStateMachineEvent("shadow_sector_6"); }
		public void Shadow_ShadowSector7() { _shadow.PostStateMachineEvent("shadow_sector_7"); }
		public void Shadow_ShadowSectorJp7() { _shadow.PostStateMachineEvent("shadow_sector_jp_7"); }
		public void Progress_bg_Default() { _progress_bg.PostStateMachineEvent("default"); }
		public void Progress_bg_Show() { _progress_bg.PostStateMachineEvent("show"); }
		public void StartAnim_Default() { _startAnim.PostStateMachineEvent("default"); }
		public void StartAnim_Win() { _startAnim.PostStateMachineEvent("win"); }
		public void I_btn_Up() { _i_btn.PostStateMachineEvent("up"); }
		public void Stage_Default() { _stage.PostStateMachineEvent("default"); }
		public void Stage_Anim() { _stage.PostStateMachineEvent("anim"); }
		public void Stage_Transition() { _stage.PostStateMachineEvent("transition"); }
		/// <summary>
		/// The indicator nodes share one set of event names: default, then hide, show, static,
		/// intro, slow and win for each of mega, grand and super. These are the same names that
		/// CreateIntroLightning builds from the key.
		/// </summary>
		public void Indicator_anim_0_Default() { _indicator_anim_0.PostStateMachineEvent("default"); }
		public void Indicator_anim_0_HideMega() { _indicator_anim_0.PostStateMachineEvent("hide_mega"); }
		public void Indicator_anim_0_ShowMega() { _indicator_anim_0.PostStateMachineEvent("show_mega"); }
		public void Indicator_anim_0_StaticMega() { _indicator_anim_0.PostStateMachineEvent("static_mega"); }
		public void Indicator_anim_0_IntroMega() { _indicator_anim_0.PostStateMachineEvent("intro_mega"); }
		public void Indicator_anim_0_SlowMega() { _indicator_anim_0.PostStateMachineEvent("slow_mega"); }
		public void Indicator_anim_0_WinMega() { _indicator_anim_0.PostStateMachineEvent("win_mega"); }
		public void Indicator_anim_0_HideGrand() { _indicator_anim_0.PostStateMachineEvent("hide_grand"); }
		public void Indicator_anim_0_ShowGrand() { _indicator_anim_0.PostStateMachineEvent("show_grand"); }
		public void Indicator_anim_0_StaticGrand() { _indicator_anim_0.PostStateMachineEvent("static_grand"); }
		public void Indicator_anim_0_IntroGrand() { _indicator_anim_0.PostStateMachineEvent("intro_grand"); }
		public void Indicator_anim_0_SlowGrand() { _indicator_anim_0.PostStateMachineEvent("slow_grand"); }
		public void Indicator_anim_0_WinGrand() { _indicator_anim_0.PostStateMachineEvent("win_grand"); }
		public void Indicator_anim_0_HideSuper() { _indicator_anim_0.PostStateMachineEvent("hide_super"); }
		public void Indicator_anim_0_ShowSuper() { _indicator_anim_0.PostStateMachineEvent("show_super"); }
		public void Indicator_anim_0_StaticSuper() { _indicator_anim_0.PostStateMachineEvent("static_super"); }
		public void Indicator_anim_0_IntroSuper() { _indicator_anim_0.PostStateMachineEvent("intro_super"); }
		public void Indicator_anim_0_SlowSuper() { _indicator_anim_0.PostStateMachineEvent("slow_super"); }
		public void Indicator_anim_0_WinSuper() { _indicator_anim_0.PostStateMachineEvent("win_super"); }
		public void Indicator_anim_1_Default() { _indicator_anim_1.PostStateMachineEvent("default"); }
		public void Indicator_anim_1_HideMega() { _indicator_anim_1.PostStateMachineEvent("hide_mega"); }
		public void Indicator_anim_1_ShowMega() { _indicator_anim_1.PostStateMachineEvent("show_mega"); }
		public void Indicator_anim_1_StaticMega() { _indicator_anim_1.PostStateMachineEvent("static_mega"); }
		public void Indicator_anim_1_IntroMega() { _indicator_anim_1.PostStateMachineEvent("intro_mega"); }
		public void Indicator_anim_1_SlowMega() { _indicator_anim_1.PostStateMachineEvent("slow_mega"); }
		public void Indicator_anim_1_WinMega() { _indicator_anim_1.PostStateMachineEvent("win_mega"); }
		public void Indicator_anim_1_HideGrand() { _indicator_anim_1.PostStateMachineEvent("hide_grand"); }
		public void Indicator_anim_1_ShowGrand() { _indicator_anim_1.PostStateMachineEvent("show_grand"); }
		public void Indicator_anim_1_StaticGrand() { _indicator_anim_1.PostStateMachineEvent("static_grand"); }
		public void Indicator_anim_1_IntroGrand() { _indicator_anim_1.PostStateMachineEvent("intro_grand"); }
		public void Indicator_anim_1_SlowGrand() { _indicator_anim_1.PostStateMachineEvent("slow_grand"); }
		public void Indicator_anim_1_WinGrand() { _indicator_anim_1.PostStateMachineEvent("win_grand"); }
		public void Indicator_anim_1_HideSuper() { _indicator_anim_1.PostStateMachineEvent("hide_super"); }
		public void Indicator_anim_1_ShowSuper() { _indicator_anim_1.PostStateMachineEvent("show_super"); }
		public void Indicator_anim_1_StaticSuper() { _indicator_anim_1.PostStateMachineEvent("static_super"); }
		public void Indicator_anim_1_IntroSuper() { _indicator_anim_1.PostStateMachineEvent("intro_super"); }
		public void Indicator_anim_1_SlowSuper() { _indicator_anim_1.PostStateMachineEvent("slow_super"); }
		public void Indicator_anim_1_WinSuper() { _indicator_anim_1.PostStateMachineEvent("win_super"); }
		public void Indicator_anim_2_Default() { _indicator_anim_2.PostStateMachineEvent("default"); }
		public void Indicator_anim_2_HideMega() { _indicator_anim_2.PostStateMachineEvent("hide_mega"); }
		public void Indicator_anim_2_ShowMega() { _indicator_anim_2.PostStateMachineEvent("show_mega"); }
		public void Indicator_anim_2_StaticMega() { _indicator_anim_2.PostStateMachineEvent("static_mega"); }
		public void Indicator_anim_2_IntroMega() { _indicator_anim_2.PostStateMachineEvent("intro_mega"); }
		public void Indicator_anim_2_SlowMega() { _indicator_anim_2.PostStateMachineEvent("slow_mega"); }
		public void Indicator_anim_2_WinMega() { _indicator_anim_2.PostStateMachineEvent("win_mega"); }
		public void Indicator_anim_2_HideGrand() { _indicator_anim_2.PostStateMachineEvent("hide_grand"); }
		public void Indicator_anim_2_ShowGrand() { _indicator_anim_2.PostStateMachineEvent("show_grand"); }
		public void Indicator_anim_2_StaticGrand() { _indicator_anim_2.PostStateMachineEvent("static_grand"); }
		public void Indicator_anim_2_IntroGrand() { _indicator_anim_2.PostStateMachineEvent("intro_grand"); }
		public void Indicator_anim_2_SlowGrand() { _indicator_anim_2.PostStateMachineEvent("slow_grand"); }
		public void Indicator_anim_2_WinGrand() { _indicator_anim_2.PostStateMachineEvent("win_grand"); }
		public void Indicator_anim_2_HideSuper() { _indicator_anim_2.PostStateMachineEvent("hide_super"); }
		public void Indicator_anim_2_ShowSuper() { _indicator_anim_2.PostStateMachineEvent("show_super"); }
		public void Indicator_anim_2_StaticSuper() { _indicator_anim_2.PostStateMachineEvent("static_super"); }
		public void Indicator_anim_2_IntroSuper() { _indicator_anim_2.PostStateMachineEvent("intro_super"); }
		public void Indicator_anim_2_SlowSuper() { _indicator_anim_2.PostStateMachineEvent("slow_super"); }
		public void Indicator_anim_2_WinSuper() { _indicator_anim_2.PostStateMachineEvent("win_super"); }
		public void Indicator_anim_3_Default() { _indicator_anim_3.PostStateMachineEvent("default"); }
		public void Indicator_anim_3_HideMega() { _indicator_anim_3.PostStateMachineEvent("hide_mega"); }
		public void Indicator_anim_3_ShowMega() { _indicator_anim_3.PostStateMachineEvent("show_mega"); }
		public void Indicator_anim_3_StaticMega() { _indicator_anim_3.PostStateMachineEvent("static_mega"); }
		public void Indicator_anim_3_IntroMega() { _indicator_anim_3.PostStateMachineEvent("intro_mega"); }
		public void Indicator_anim_3_SlowMega() { _indicator_anim_3.PostStateMachineEvent("slow_mega"); }
		public void Indicator_anim_3_WinMega() { _indicator_anim_3.PostStateMachineEvent("win_mega"); }
		public void Indicator_anim_3_HideGrand() { _indicator_anim_3.PostStateMachineEvent("hide_grand"); }
		public void Indicator_anim_3_ShowGrand() { _indicator_anim_3.PostStateMachineEvent("show_grand"); }
		public void Indicator_anim_3_StaticGrand() { _indicator_anim_3.PostStateMachineEvent("static_grand"); }
		public void Indicator_anim_3_IntroGrand() { _indicator_anim_3.PostStateMachineEvent("intro_grand"); }
		public void Indicator_anim_3_SlowGrand() { _indicator_anim_3.PostStateMachineEvent("slow_grand"); }
		public void Indicator_anim_3_WinGrand() { _indicator_anim_3.PostStateMachineEvent("win_grand"); }
		public void Indicator_anim_3_HideSuper() { _indicator_anim_3.PostStateMachineEvent("hide_super"); }
		public void Indicator_anim_3_ShowSuper() { _indicator_anim_3.PostStateMachineEvent("show_super"); }
	}
}
