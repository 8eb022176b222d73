#pragma warning disable 1591
namespace BRITEVEX.ContributiveBonus.UI.TrillionaireFactory.View
{
	using SF.Common.UI;

	using Monosyne.Ext;

	public partial class TrillionaireFactoryMiniGame : SF.Common.UI.PopupV3<Monosyne.Unit>, AnimationPlayer.Contracts.IAnimationPlayerLogger 
	{
		/// <summary>
		/// Indicator 32's methods here run from win_grand through the six super events, seven in
		/// all, and each posts to _indicator_anim_32, so reassigning that member changes the target
		/// of all seven.
		/// </summary>
		public void Indicator_anim_32_WinGrand()
		{
			// The literal "win_grand" is the same one posted by every other indicator's WinGrand
			// method; only the target member differs, so the member, not the string, is what tells
			// these methods apart.
			_indicator_anim_32.PostStateMachineEvent("win_grand");
		}

		public void Indicator_anim_32_HideSuper()
		{
			_indicator_anim_32.PostStateMachineEvent("hide_super");
		}

		public void Indicator_anim_32_ShowSuper()
		{
			_indicator_anim_32.PostStateMachineEvent("show_super");
		}

		public void Indicator_anim_32_StaticSuper()
		{
			_indicator_anim_32.PostStateMachineEvent("static_super");
		}

		public void Indicator_anim_32_IntroSuper()
		{
			_indicator_anim_32.PostStateMachineEvent("intro_super");
		}

		public void Indicator_anim_32_SlowSuper()
		{
			_indicator_anim_32.PostStateMachineEvent("slow_super");
		}

		public void Indicator_anim_32_WinSuper()
		{
			_indicator_anim_32.PostStateMachineEvent("win_super");
		}

		/// <summary>
		/// Indicators 33 through 39 each get the same nineteen methods in the same order: Default,
		/// then Hide, Show, Static, Intro, Slow and Win for mega, then the same six for grand, then
		/// for super. For example, Indicator_anim_36_SlowGrand posts "slow_grand" to
		/// _indicator_anim_36 and is the twelfth method of its block.
		/// </summary>
		public void Indicator_anim_33_Default()
		{
			// "default" is the only one of the nineteen strings in each indicator block with no
			// _mega, _grand or _super suffix.
			_indicator_anim_33.PostStateMachineEvent("default");
		}

		/// <summary>
		/// Event strings follow verb_tier in lower snake case while method names use PascalCase of
		/// the same words, so HideMega posts "hide_mega"; keeping the two in step when adding a
		/// verb or tier keeps each name a reliable guide to its string.
		/// </summary>
		public void Indicator_anim_33_HideMega()
		{
			_indicator_anim_33.PostStateMachineEvent("hide_mega");
		}

		public void Indicator_anim_33_ShowMega()
		{
			_indicator_anim_33.PostStateMachineEvent("show_mega");
		}

		public void Indicator_anim_33_StaticMega()
		{
			_indicator_anim_33.PostStateMachineEvent("static_mega");
		}

		public void Indicator_anim_33_IntroMega()
		{
			_indicator_anim_33.PostStateMachineEvent("intro_mega");
		}

		public void Indicator_anim_33_SlowMega()
		{
			_indicator_anim_33.PostStateMachineEvent("slow_mega");
		}

		public void Indicator_anim_33_WinMega()
		{
			_indicator_anim_33.PostStateMachineEvent("win_mega");
		}

		/// <summary>
		/// The grand group repeats the mega group's six verbs with the _grand suffix; each body
		/// holds its own literal, so editing one tier's strings leaves the other tiers unchanged.
		/// </summary>
		public void Indicator_anim_33_HideGrand()
		{
			_indicator_anim_33.PostStateMachineEvent("hide_grand");
		}

		public void Indicator_anim_33_ShowGrand()
		{
			_indicator_anim_33.PostStateMachineEvent("show_grand");
		}

		public void Indicator_anim_33_StaticGrand()
		{
			_indicator_anim_33.PostStateMachineEvent("static_grand");
		}

		public void Indicator_anim_33_IntroGrand()
		{
			_indicator_anim_33.PostStateMachineEvent("intro_grand");
		}

		public void Indicator_anim_33_SlowGrand()
		{
			_indicator_anim_33.PostStateMachineEvent("slow_grand");
		}

		public void Indicator_anim_33_WinGrand()
		{
			_indicator_anim_33.PostStateMachineEvent("win_grand");
		}

		/// <summary>
		/// Super is the last of the three tiers in each block, with the same six verbs and the
		/// _super suffix.
		/// </summary>
		public void Indicator_anim_33_HideSuper()
		{
			_indicator_anim_33.PostStateMachineEvent("hide_super");
		}

		public void Indicator_anim_33_ShowSuper()
		{
			_indicator_anim_33.PostStateMachineEvent("show_super");
		}

		public void Indicator_anim_33_StaticSuper()
		{
			_indicator_anim_33.PostStateMachineEvent("static_super");
		}

		public void Indicator_anim_33_IntroSuper()
		{
			_indicator_anim_33.PostStateMachineEvent("intro_super");
		}

		public void Indicator_anim_33_SlowSuper()
		{
			_indicator_anim_33.PostStateMachineEvent("slow_super");
		}

		public void Indicator_anim_33_WinSuper()
		{
			_indicator_anim_33.PostStateMachineEvent("win_super");
		}

		/// <summary>
		/// From here each block is the indicator 33 block with only the member changed; a search
		/// for "intro_mega" finds one hit per indicator from 33 to 39, seven in all, while
		/// "win_super" finds eight because indicator 32 posts it too.
		/// </summary>
		public void Indicator_anim_34_Default()
		{
			_indicator_anim_34.PostStateMachineEvent("default");
		}

		public void Indicator_anim_34_HideMega()
		{
			_indicator_anim_34.PostStateMachineEvent("hide_mega");
		}

		public void Indicator_anim_34_ShowMega()
		{
			_indicator_anim_34.PostStateMachineEvent("show_mega");
		}

		public void Indicator_anim_34_StaticMega()
		{
			_indicator_anim_34.PostStateMachineEvent("static_mega");
		}

		public void Indicator_anim_34_IntroMega()
		{
			_indicator_anim_34.PostStateMachineEvent("intro_mega");
		}

		public void Indicator_anim_34_SlowMega()
		{
			_indicator_anim_34.PostStateMachineEvent("slow_mega");
		}

		public void Indicator_anim_34_WinMega()
		{
			_indicator_anim_34.PostStateMachineEvent("win_mega");
		}

		public void Indicator_anim_34_HideGrand()
		{
			_indicator_anim_34.PostStateMachineEvent("hide_grand");
		}

		public void Indicator_anim_34_ShowGrand()
		{
			_indicator_anim_34.PostStateMachineEvent("show_grand");
		}

		public void Indicator_anim_34_StaticGrand()
		{
			_indicator_anim_34.PostStateMachineEvent("static_grand");
		}

		public void Indicator_anim_34_IntroGrand()
		{
			_indicator_anim_34.PostStateMachineEvent("intro_grand");
		}

		public void Indicator_anim_34_SlowGrand()
		{
			_indicator_anim_34.PostStateMachineEvent("slow_grand");
		}

		public void Indicator_anim_34_WinGrand()
		{
			_indicator_anim_34.PostStateMachineEvent("win_grand");
		}

		public void Indicator_anim_34_HideSuper()
		{
			_indicator_anim_34.PostStateMachineEvent("hide_super");
		}

		public void Indicator_anim_34_ShowSuper()
		{
			_indicator_anim_34.PostStateMachineEvent("show_super");
		}

		public void Indicator_anim_34_StaticSuper()
		{
			_indicator_anim_34.PostStateMachineEvent("static_super");
		}

		public void Indicator_anim_34_IntroSuper()
		{
			_indicator_anim_34.PostStateMachineEvent("intro_super");
		}

		public void Indicator_anim_34_SlowSuper()
		{
			_indicator_anim_34.PostStateMachineEvent("slow_super");
		}

		public void Indicator_anim_34_WinSuper()
		{
			_indicator_anim_34.PostStateMachineEvent("win_super");
		}

		/// <summary>
		/// Calling any of these twice posts the same event twice; nothing in these methods records
		/// which event an indicator last received.
		/// </summary>
		public void Indicator_anim_35_Default()
		{
			_indicator_anim_35.PostStateMachineEvent("default");
		}

		public void Indicator_anim_35_HideMega()
		{
			_indicator_anim_35.PostStateMachineEvent("hide_mega");
		}

		public void Indicator_anim_35_ShowMega()
		{
			_indicator_anim_35.PostStateMachineEvent("show_mega");
		}

		public void Indicator_anim_35_StaticMega()
		{
			_indicator_anim_35.PostStateMachineEvent("static_mega");
		}

		public void Indicator_anim_35_IntroMega()
		{
			_indicator_anim_35.PostStateMachineEvent("intro_mega");
		}

		public void Indicator_anim_35_SlowMega()
		{
			_indicator_anim_35.PostStateMachineEvent("slow_mega");
		}

		public void Indicator_anim_35_WinMega()
		{
			_indicator_anim_35.PostStateMachineEvent("win_mega");
		}

		public void Indicator_anim_35_HideGrand()
		{
			_indicator_anim_35.PostStateMachineEvent("hide_grand");
		}

		public void Indicator_anim_35_ShowGrand()
		{
			_indicator_anim_35.PostStateMachineEvent("show_grand");
		}

		public void Indicator_anim_35_StaticGrand()
		{
			_indicator_anim_35.PostStateMachineEvent("static_grand");
		}

		public void Indicator_anim_35_IntroGrand()
		{
			_indicator_anim_35.PostStateMachineEvent("intro_grand");
		}

		public void Indicator_anim_35_SlowGrand()
		{
			_indicator_anim_35.PostStateMachineEvent("slow_grand");
		}

		public void Indicator_anim_35_WinGrand()
		{
			_indicator_anim_35.PostStateMachineEvent("win_grand");
		}

		public void Indicator_anim_35_HideSuper()
		{
			_indicator_anim_35.PostStateMachineEvent("hide_super");
		}

		public void Indicator_anim_35_ShowSuper()
		{
			_indicator_anim_35.PostStateMachineEvent("show_super");
		}

		public void Indicator_anim_35_StaticSuper()
		{
			_indicator_anim_35.PostStateMachineEvent("static_super");
		}

		public void Indicator_anim_35_IntroSuper()
		{
			_indicator_anim_35.PostStateMachineEvent("intro_super");
		}

		public void Indicator_anim_35_SlowSuper()
		{
			_indicator_anim_35.PostStateMachineEvent("slow_super");
		}

		public void Indicator_anim_35_WinSuper()
		{
			_indicator_anim_35.PostStateMachineEvent("win_super");
		}

		/// <summary>
		/// No method here drives two indicators at once; showing, say, the mega tier on 35 and 36
		/// together takes two calls, one per member.
		/// </summary>
		public void Indicator_anim_36_Default()
		{
			_indicator_anim_36.PostStateMachineEvent("default");
		}

		public void Indicator_anim_36_HideMega()
		{
			_indicator_anim_36.PostStateMachineEvent("hide_mega");
		}

		public void Indicator_anim_36_ShowMega()
		{
			_indicator_anim_36.PostStateMachineEvent("show_mega");
		}

		public void Indicator_anim_36_StaticMega()
		{
			_indicator_anim_36.PostStateMachineEvent("static_mega");
		}

		public void Indicator_anim_36_IntroMega()
		{
			_indicator_anim_36.PostStateMachineEvent("intro_mega");
		}

		public void Indicator_anim_36_SlowMega()
		{
			_indicator_anim_36.PostStateMachineEvent("slow_mega");
		}

		public void Indicator_anim_36_WinMega()
		{
			_indicator_anim_36.PostStateMachineEvent("win_mega");
		}

		public void Indicator_anim_36_HideGrand()
		{
			_indicator_anim_36.PostStateMachineEvent("hide_grand");
		}

		public void Indicator_anim_36_ShowGrand()
		{
			_indicator_anim_36.PostStateMachineEvent("show_grand");
		}

		public void Indicator_anim_36_StaticGrand()
		{
			_indicator_anim_36.PostStateMachineEvent("static_grand");
		}

		public void Indicator_anim_36_IntroGrand()
		{
			_indicator_anim_36.PostStateMachineEvent("intro_grand");
		}

		public void Indicator_anim_36_SlowGrand()
		{
			_indicator_anim_36.PostStateMachineEvent("slow_grand");
		}

		public void Indicator_anim_36_WinGrand()
		{
			_indicator_anim_36.PostStateMachineEvent("win_grand");
		}

		public void Indicator_anim_36_HideSuper()
		{
			_indicator_anim_36.PostStateMachineEvent("hide_super");
		}

		public void Indicator_anim_36_ShowSuper()
		{
			_indicator_anim_36.PostStateMachineEvent("show_super");
		}

		public void Indicator_anim_36_StaticSuper()
		{
			_indicator_anim_36.PostStateMachineEvent("static_super");
		}

		public void Indicator_anim_36_IntroSuper()
		{
			_indicator_anim_36.PostStateMachineEvent("intro_super");
		}

		public void Indicator_anim_36_SlowSuper()
		{
			_indicator_anim_36.PostStateMachineEvent("slow_super");
		}

		public void Indicator_anim_36_WinSuper()
		{
			_indicator_anim_36.PostStateMachineEvent("win_super");
		}

		/// <summary>
		/// Indicator 37's block matches the others exactly, so a change meant for all indicators
		/// has to be repeated in each block, 32 through 39.
		/// </summary>
		public void Indicator_anim_37_Default()
		{
			_indicator_anim_37.PostStateMachineEvent("default");
		}

		public void Indicator_anim_37_HideMega()
		{
			_indicator_anim_37.PostStateMachineEvent("hide_mega");
		}

		public void Indicator_anim_37_ShowMega()
		{
			_indicator_anim_37.PostStateMachineEvent("show_mega");
		}

		public void Indicator_anim_37_StaticMega()
		{
			_indicator_anim_37.PostStateMachineEvent("static_mega");
		}

		public void Indicator_anim_37_IntroMega()
		{
			_indicator_anim_37.PostStateMachineEvent("intro_mega");
		}

		public void Indicator_anim_37_SlowMega()
		{
			_indicator_anim_37.PostStateMachineEvent("slow_mega");
		}

		public void Indicator_anim_37_WinMega()
		{
			_indicator_anim_37.PostStateMachineEvent("win_mega");
		}

		public void Indicator_anim_37_HideGrand()
		{
			_indicator_anim_37.PostStateMachineEvent("hide_grand");
		}

		public void Indicator_anim_37_ShowGrand()
		{
			_indicator_anim_37.PostStateMachineEvent("show_grand");
		}

		public void Indicator_anim_37_StaticGrand()
		{
			_indicator_anim_37.PostStateMachineEvent("static_grand");
		}

		public void Indicator_anim_37_IntroGrand()
		{
			_indicator_anim_37.PostStateMachineEvent("intro_grand");
		}

		public void Indicator_anim_37_SlowGrand()
		{
			_indicator_anim_37.PostStateMachineEvent("slow_grand");
		}

		public void Indicator_anim_37_WinGrand()
		{
			_indicator_anim_37.PostStateMachineEvent("win_grand");
		}

		public void Indicator_anim_37_HideSuper()
		{
			_indicator_anim_37.PostStateMachineEvent("hide_super");
		}

		public void Indicator_anim_37_ShowSuper()
		{
			_indicator_anim_37.PostStateMachineEvent("show_super");
		}

		public void Indicator_anim_37_StaticSuper()
		{
			_indicator_anim_37.PostStateMachineEvent("static_super");
		}

		public void Indicator_anim_37_IntroSuper()
		{
			_indicator_anim_37.PostStateMachineEvent("intro_super");
		}

		public void Indicator_anim_37_SlowSuper()
		{
			_indicator_anim_37.PostStateMachineEvent("slow_super");
		}

		public void Indicator_anim_37_WinSuper()
		{
			_indicator_anim_37.PostStateMachineEvent("win_super");
		}

		/// <summary>
		/// Indicator 38 follows the same nineteen-method layout, posting to _indicator_anim_38.
		/// </summary>
		public void Indicator_anim_38_Default()
		{
			_indicator_anim_38.PostStateMachineEvent("default");
		}

		public void Indicator_anim_38_HideMega()
		{
			_indicator_anim_38.PostStateMachineEvent("hide_mega");
		}

		public void Indicator_anim_38_ShowMega()
		{
			_indicator_anim_38.PostStateMachineEvent("show_mega");
		}

		public void Indicator_anim_38_StaticMega()
		{
			_indicator_anim_38.PostStateMachineEvent("static_mega");
		}

		public void Indicator_anim_38_IntroMega()
		{
			_indicator_anim_38.PostStateMachineEvent("intro_mega");
		}

		public void Indicator_anim_38_SlowMega()
		{
			_indicator_anim_38.PostStateMachineEvent("slow_mega");
		}

		public void Indicator_anim_38_WinMega()
		{
			_indicator_anim_38.PostStateMachineEvent("win_mega");
		}

		public void Indicator_anim_38_HideGrand()
		{
			_indicator_anim_38.PostStateMachineEvent("hide_grand");
		}

		public void Indicator_anim_38_ShowGrand()
		{
			_indicator_anim_38.PostStateMachineEvent("show_grand");
		}

		public void Indicator_anim_38_StaticGrand()
		{
			_indicator_anim_38.PostStateMachineEvent("static_grand");
		}

		public void Indicator_anim_38_IntroGrand()
		{
			_indicator_anim_38.PostStateMachineEvent("intro_grand");
		}

		public void Indicator_anim_38_SlowGrand()
		{
			_indicator_anim_38.PostStateMachineEvent("slow_grand");
		}

		public void Indicator_anim_38_WinGrand()
		{
			_indicator_anim_38.PostStateMachineEvent("win_grand");
		}

		public void Indicator_anim_38_HideSuper()
		{
			_indicator_anim_38.PostStateMachineEvent("hide_super");
		}

		public void Indicator_anim_38_ShowSuper()
		{
			_indicator_anim_38.PostStateMachineEvent("show_super");
		}

		public void Indicator_anim_38_StaticSuper()
		{
			_indicator_anim_38.PostStateMachineEvent("static_super");
		}

		public void Indicator_anim_38_IntroSuper()
		{
			_indicator_anim_38.PostStateMachineEvent("intro_super");
		}

		public void Indicator_anim_38_SlowSuper()
		{
			_indicator_anim_38.PostStateMachineEvent("slow_super");
		}

		public void Indicator_anim_38_WinSuper()
		{
			_indicator_anim_38.PostStateMachineEvent("win_super");
		}

		/// <summary>
		/// Indicator 39 closes the numbered range; its block ends with WinSuper like every block
		/// from 32 on.
		/// </summary>
		public void Indicator_anim_39_Default()
		{
			_indicator_anim_39.PostStateMachineEvent("default");
		}

		public void Indicator_anim_39_HideMega()
		{
			_indicator_anim_39.PostStateMachineEvent("hide_mega");
		}

		public void Indicator_anim_39_ShowMega()
		{
			_indicator_anim_39.PostStateMachineEvent("show_mega");
		}

		public void Indicator_anim_39_StaticMega()
		{
			_indicator_anim_39.PostStateMachineEvent("static_mega");
		}

		public void Indicator_anim_39_IntroMega()
		{
			_indicator_anim_39.PostStateMachineEvent("intro_mega");
		}

		public void Indicator_anim_39_SlowMega()
		{
			_indicator_anim_39.PostStateMachineEvent("slow_mega");
		}

		public void Indicator_anim_39_WinMega()
		{
			_indicator_anim_39.PostStateMachineEvent("win_mega");
		}

		public void Indicator_anim_39_HideGrand()
		{
			_indicator_anim_39.PostStateMachineEvent("hide_grand");
		}

		public void Indicator_anim_39_ShowGrand()
		{
			_indicator_anim_39.PostStateMachineEvent("show_grand");
		}

		public void Indicator_anim_39_StaticGrand()
		{
			_indicator_anim_39.PostStateMachineEvent("static_grand");
		}

		public void Indicator_anim_39_IntroGrand()
		{
			_indicator_anim_39.PostStateMachineEvent("intro_grand");
		}

		public void Indicator_anim_39_SlowGrand()
		{
			_indicator_anim_39.PostStateMachineEvent("slow_grand");
		}

		public void Indicator_anim_39_WinGrand()
		{
			_indicator_anim_39.PostStateMachineEvent("win_grand");
		}

		public void Indicator_anim_39_HideSuper()
		{
			_indicator_anim_39.PostStateMachineEvent("hide_super");
		}

		public void Indicator_anim_39_ShowSuper()
		{
			_indicator_anim_39.PostStateMachineEvent("show_super");
		}

		public void Indicator_anim_39_StaticSuper()
		{
			_indicator_anim_39.PostStateMachineEvent("static_super");
		}

		public void Indicator_anim_39_IntroSuper()
		{
			_indicator_anim_39.PostStateMachineEvent("intro_super");
		}

		public void Indicator_anim_39_SlowSuper()
		{
			_indicator_anim_39.PostStateMachineEvent("slow_super");
		}

		public void Indicator_anim_39_WinSuper()
		{
			_indicator_anim_39.PostStateMachineEvent("win_super");
		}

		/// <summary>
		/// _ledy takes five events: default, idle, win, idle_repeat and win_repeat; the repeat
		/// forms are separate literals, so Ledy_Idle and Ledy_IdleRepeat post different strings.
		/// </summary>
		public void Ledy_Default()
		{
			_ledy.PostStateMachineEvent("default");
		}

		public void Ledy_Idle()
		{
			_ledy.PostStateMachineEvent("idle");
		}

		public void Ledy_Win()
		{
			_ledy.PostStateMachineEvent("win");
		}

		public void Ledy_IdleRepeat()
		{
			_ledy.PostStateMachineEvent("idle_repeat");
		}

		public void Ledy_WinRepeat()
		{
			_ledy.PostStateMachineEvent("win_repeat");
		}

		/// <summary>
		/// _lady_states is a different member from _ledy and takes only "idle" and "mini_game";
		/// Lady_states_Idle and Ledy_Idle both post "idle", but to different targets.
		/// </summary>
		public void Lady_states_Idle()
		{
			_lady_states.PostStateMachineEvent("idle");
		}

		public void Lady_states_MiniGame()
		{
			_lady_states.PostStateMachineEvent("mini_game");
		}

		/// <summary>
		/// _btn_back_to_game takes "default" and "hide_btn"; its hide string is "hide_btn", while
		/// _btn further down uses plain "hide".
		/// </summary>
		public void Btn_back_to_game_Default()
		{
			_btn_back_to_game.PostStateMachineEvent("default");
		}

		public void Btn_back_to_game_HideBtn()
		{
			_btn_back_to_game.PostStateMachineEvent("hide_btn");
		}

		/// <summary>
		/// _btn_backToGame, in camel case, is a separate member from _btn_back_to_game above; its
		/// only method posts "up".
		/// </summary>
		public void Btn_backToGame_Up()
		{
			_btn_backToGame.PostStateMachineEvent("up");
		}

		/// <summary>
		/// _btn gets "up" and "hide"; Btn_Up and Btn_backToGame_Up post the same string to
		/// different members.
		/// </summary>
		public void Btn_Up()
		{
			_btn.PostStateMachineEvent("up");
		}

		public void Btn_Hide()
		{
			_btn.PostStateMachineEvent("hide");
		}

		/// <summary>
		/// _btn_states takes five events: default, spin, spin_appear, spin_hide and gems; each spin
		/// string is its own literal with its own method.
		/// </summary>
		public void Btn_states_Default()
		{
			_btn_states.PostStateMachineEvent("default");
		}

		public void Btn_states_Spin()
		{
			_btn_states.PostStateMachineEvent("spin");
		}

		public void Btn_states_SpinAppear()
		{
			_btn_states.PostStateMachineEvent("spin_appear");
		}

		public void Btn_states_SpinHide()
		{
			_btn_states.PostStateMachineEvent("spin_hide");
		}

		public void Btn_states_Gems()
		{
			_btn_states.PostStateMachineEvent("gems");
		}

		/// <summary>
		/// _lights_states has only two events, default and lights_adding.
		/// </summary>
		public void Lights_states_Default()
		{
			_lights_states.PostStateMachineEvent("default");
		}

		public void Lights_states_LightsAdding()
		{
			_lights_states.PostStateMachineEvent("lights_adding");
		}

		/// <summary>
		/// Each render member pairs "default" with a show string carrying its own digit, so
		/// _render_1 gets "show_1"; the renders are declared in the order 1, 0, 2, 3 rather than
		/// ascending.
		/// </summary>
		public void Render_1_Default()
		{
			_render_1.PostStateMachineEvent("default");
		}

		public void Render_1_Show1()
		{
			_render_1.PostStateMachineEvent("show_1");
		}

		/// <summary>
		/// As with the other renders, the digit in the posted string matches the digit in the
		/// member name: Render_0_Show0 posts "show_0" to _render_0.
		/// </summary>
		public void Render_0_Default()
		{
			_render_0.PostStateMachineEvent("default");
		}

		public void Render_0_Show0()
		{
			_render_0.PostStateMachineEvent("show_0");
		}

		public void Render_2_Default()
		{
			_render_2.PostStateMachineEvent("default");
		}

		public void Render_2_Show2()
		{
			_render_2.PostStateMachineEvent("show_2");
		}

		public void Render_3_Default()
		{
			_render_3.PostStateMachineEvent("default");
		}

		public void Render_3_Show3()
		{
			_render_3.PostStateMachineEvent("show_3");
		}

		/// <summary>
		/// _win_sector_anim takes "default" and eight sector strings, win_sector_0 to win_sector_7,
		/// each with its own method; no method takes a sector index, so choosing a sector at run
		/// time means picking one of these eight calls.
		/// </summary>
		public void Win_sector_anim_Default()
		{
			_win_sector_anim.PostStateMachineEvent("default");
		}

		/// <summary>
		/// Sector numbers start at zero: WinSector0 posts "win_sector_0", so the eighth sector is
		/// WinSector7.
		/// </summary>
		public void Win_sector_anim_WinSector0()
		{
			_win_sector_anim.PostStateMachineEvent("win_sector_0");
		}

		public void Win_sector_anim_WinSector1()
		{
			_win_sector_anim.PostStateMachineEvent("win_sector_1");
		}

		public void Win_sector_anim_WinSector2()
		{
			_win_sector_anim.PostStateMachineEvent("win_sector_2");
		}

		public void Win_sector_anim_WinSector3()
		{
			_win_sector_anim.PostStateMachineEvent("win_sector_3");
		}

		public void Win_sector_anim_WinSector4()
		{
			_win_sector_anim.PostStateMachineEvent("win_sector_4");
		}

		public void Win_sector_anim_WinSector5()
		{
			_win_sector_anim.PostStateMachineEvent("win_sector_5");
		}

		public void Win_sector_anim_WinSector6()
		{
			_win_sector_anim.PostStateMachineEvent("win_sector_6");
		}

		public void Win_sector_anim_WinSector7()
		{
			_win_sector_anim.PostStateMachineEvent("win_sector_7");
		}

		/// <summary>
		/// _tooltip has four events: default, anim, static and close; unlike the indicator strings,
		/// none carries a tier suffix.
		/// </summary>
		public void Tooltip_Default()
		{
			_tooltip.PostStateMachineEvent("default");
		}

		public void Tooltip_Anim()
		{
			_tooltip.PostStateMachineEvent("anim");
		}

		public void Tooltip_Static()
		{
			_tooltip.PostStateMachineEvent("static");
		}

		public void Tooltip_Close()
		{
			_tooltip.PostStateMachineEvent("close");
		}

		/// <summary>
		/// Each sound member gets a "default" and a "play" event; they are declared in the order
		/// ticker 0, anticipation sound, ticker 1, ticker 2.
		/// </summary>
		public void Sound_ticker_0_Default()
		{
			_sound_ticker_0.PostStateMachineEvent("default");
		}

		public void Sound_ticker_0_Play()
		{
			_sound_ticker_0.PostStateMachineEvent("play");
		}

		/// <summary>
		/// _anticipation_sound uses the same two strings as the tickers, so its Play differs from a
		/// ticker's Play only in the member it posts to.
		/// </summary>
		public void Anticipation_sound_Default()
		{
			_anticipation_sound.PostStateMachineEvent("default");
		}

		public void Anticipation_sound_Play()
		{
			_anticipation_sound.PostStateMachineEvent("play");
		}

		/// <summary>
		/// Tickers 1 and 2 follow the ticker 0 pattern exactly, one method per event string on
		/// their own member.
		/// </summary>
		public void Sound_ticker_1_Default()
		{
			_sound_ticker_1.PostStateMachineEvent("default");
		}

		public void Sound_ticker_1_Play()
		{
			_sound_ticker_1.PostStateMachineEvent("play");
		}

		public void Sound_ticker_2_Default()
		{
			_sound_ticker_2.PostStateMachineEvent("default");
		}

		public void Sound_ticker_2_Play()
		{
			_sound_ticker_2.PostStateMachineEvent("play");
		}

	}
}
