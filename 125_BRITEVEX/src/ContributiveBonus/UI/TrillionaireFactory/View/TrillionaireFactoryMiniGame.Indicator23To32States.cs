/*
 * Drives the mini-game's indicator animations 23 through 32 by turning plain method calls into
 * named state-machine events. Every method forwards one fixed lowercase string to its indicator's
 * _indicator_anim_N field through PostStateMachineEvent, takes no arguments and returns nothing.
 * What an event does is decided by the animation's state machine, not by this code. Event names
 * join an action (default, hide, show, static, intro, slow, win) and a tier (mega, grand, super)
 * with an underscore. The methods share no state, and this code enforces no call order, so
 * sequencing such as intro before static is left to callers and the state machine.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.AnimationPlayer.Contracts;
using Monosyne;


namespace BRITEVEX.ContributiveBonus.UI.TrillionaireFactory.View
{
    public partial class TrillionaireFactoryMiniGame : PopupV3<Unit>, IAnimationPlayerLogger
    {
		/// <summary>
		/// Indicator:23
		/// </summary>
		public void Indicator_anim_23_HideMega()
        {
            // The literal must match an event name in indicator 23's state machine exactly,
            // including case and the underscore; it is a plain string, so the compiler cannot
            // check it and a misspelling still builds.
            _indicator_anim_23.PostStateMachineEvent("hide_mega");
        }

        /// <summary>
        /// ShowMega and HideMega post opposite events to the same field, but nothing here records
        /// which one was sent last. Calling ShowMega twice in a row posts show_mega twice, and any
        /// guard against repeated or out-of-order transitions has to come from the caller or the
        /// state machine.
        /// </summary>
        public void Indicator_anim_23_ShowMega()
        {
            _indicator_anim_23.PostStateMachineEvent("show_mega");
        }

        /// <summary>
        /// None of these methods take parameters, so speed, duration, looping or a target frame
        /// cannot be chosen per call from here; each call only names the event.
        /// </summary>
        public void Indicator_anim_23_StaticMega()
        {
            _indicator_anim_23.PostStateMachineEvent("static_mega");
        }

        /// <summary>
        /// The method name mirrors the event string. IntroMega becomes intro_mega: the action Intro
        /// is lowercased to intro, the tier Mega to mega, and the two are joined with an
        /// underscore.
        /// </summary>
        public void Indicator_anim_23_IntroMega()
        {
            _indicator_anim_23.PostStateMachineEvent("intro_mega");
        }

        /// <summary>
        /// Slow and win are separate events rather than a mode flag on one event, so a caller
        /// switching from a slow animation to a win posts a second, independent event.
        /// </summary>
        public void Indicator_anim_23_SlowMega()
        {
            _indicator_anim_23.PostStateMachineEvent("slow_mega");
        }

        /// <summary>
        /// Worked example of the mapping: Indicator_anim_23_WinMega posts "win_mega", while
        /// Indicator_anim_23_WinGrand further down posts "win_grand" to the same field. Only the
        /// tier suffix differs.
        /// </summary>
        public void Indicator_anim_23_WinMega()
        {
            _indicator_anim_23.PostStateMachineEvent("win_mega");
        }

        /// <summary>
        /// The grand group repeats the six mega actions with the suffix _grand on the same
        /// _indicator_anim_23 field. A grand event posted while a mega animation is running reaches
        /// the same state machine, and how the two tiers interact is resolved there.
        /// </summary>
        public void Indicator_anim_23_HideGrand()
        {
            _indicator_anim_23.PostStateMachineEvent("hide_grand");
        }

        public void Indicator_anim_23_ShowGrand()
        {
            _indicator_anim_23.PostStateMachineEvent("show_grand");
        }

        /// <summary>
        /// As with the mega tier, static_grand is a separate event from intro_grand and slow_grand.
        /// Moving from one to another takes a new call and is not implied by this one.
        /// </summary>
        public void Indicator_anim_23_StaticGrand()
        {
            _indicator_anim_23.PostStateMachineEvent("static_grand");
        }

        public void Indicator_anim_23_IntroGrand()
        {
            _indicator_anim_23.PostStateMachineEvent("intro_grand");
        }

        public void Indicator_anim_23_SlowGrand()
        {
            _indicator_anim_23.PostStateMachineEvent("slow_grand");
        }

        public void Indicator_anim_23_WinGrand()
        {
            _indicator_anim_23.PostStateMachineEvent("win_grand");
        }

        /// <summary>
        /// The super group is the third tier and follows the same six actions in the same order as
        /// mega and grand. Keeping that order in every block makes it easy to compare indicators
        /// side by side when an event is added or renamed.
        /// </summary>
        public void Indicator_anim_23_HideSuper()
        {
            _indicator_anim_23.PostStateMachineEvent("hide_super");
        }

        public void Indicator_anim_23_ShowSuper()
        {
            _indicator_anim_23.PostStateMachineEvent("show_super");
        }

        public void Indicator_anim_23_StaticSuper()
        {
            _indicator_anim_23.PostStateMachineEvent("static_super");
        }

        public void Indicator_anim_23_IntroSuper()
        {
            _indicator_anim_23.PostStateMachineEvent("intro_super");
        }

        public void Indicator_anim_23_SlowSuper()
        {
            _indicator_anim_23.PostStateMachineEvent("slow_super");
        }

        public void Indicator_anim_23_WinSuper()
        {
            // This is the last tier event for indicator 23; the next block switches to the
            // _indicator_anim_24 field.
            _indicator_anim_23.PostStateMachineEvent("win_super");
        }

        /// <summary>
        /// Indicator:24
        /// </summary>
        public void Indicator_anim_24_Default()
        {
            // "default" is the only event here with no tier suffix. It addresses the indicator as
            // a whole instead of one of the mega, grand or super tiers, so it is the call to use
            // when a tier-neutral state is wanted.
            _indicator_anim_24.PostStateMachineEvent("default");
        }

        public void Indicator_anim_24_HideMega()
        {
            _indicator_anim_24.PostStateMachineEvent("hide_mega");
        }

        public void Indicator_anim_24_ShowMega()
        {
            _indicator_anim_24.PostStateMachineEvent("show_mega");
        }

        public void Indicator_anim_24_StaticMega()
        {
            _indicator_anim_24.PostStateMachineEvent("static_mega");
        }

        public void Indicator_anim_24_IntroMega()
        {
            _indicator_anim_24.PostStateMachineEvent("intro_mega");
        }

        public void Indicator_anim_24_SlowMega()
        {
            _indicator_anim_24.PostStateMachineEvent("slow_mega");
        }

        public void Indicator_anim_24_WinMega()
        {
            // Indicator 24 posts exactly the same strings as indicator 23. Only the target field
            // differs, which lets the same state machine layout be reused across indicators.
            _indicator_anim_24.PostStateMachineEvent("win_mega");
        }

        public void Indicator_anim_24_HideGrand()
        {
            _indicator_anim_24.PostStateMachineEvent("hide_grand");
        }

        public void Indicator_anim_24_ShowGrand()
        {
            _indicator_anim_24.PostStateMachineEvent("show_grand");
        }

        public void Indicator_anim_24_StaticGrand()
        {
            _indicator_anim_24.PostStateMachineEvent("static_grand");
        }

        public void Indicator_anim_24_IntroGrand()
        {
            _indicator_anim_24.PostStateMachineEvent("intro_grand");
        }

        public void Indicator_anim_24_SlowGrand()
        {
            _indicator_anim_24.PostStateMachineEvent("slow_grand");
        }

        public void Indicator_anim_24_WinGrand()
        {
            // The grand-tier win for indicator 24 is independent of indicator 23: posting here
            // does not touch _indicator_anim_23.
            _indicator_anim_24.PostStateMachineEvent("win_grand");
        }

        public void Indicator_anim_24_HideSuper()
        {
            _indicator_anim_24.PostStateMachineEvent("hide_super");
        }

        public void Indicator_anim_24_ShowSuper()
        {
            _indicator_anim_24.PostStateMachineEvent("show_super");
        }

        public void Indicator_anim_24_StaticSuper()
        {
            _indicator_anim_24.PostStateMachineEvent("static_super");
        }

        public void Indicator_anim_24_IntroSuper()
        {
            _indicator_anim_24.PostStateMachineEvent("intro_super");
        }

        public void Indicator_anim_24_SlowSuper()
        {
            _indicator_anim_24.PostStateMachineEvent("slow_super");
        }

        public void Indicator_anim_24_WinSuper()
        {
            _indicator_anim_24.PostStateMachineEvent("win_super");
        }

        /// <summary>
        /// Indicator:25
        /// </summary>
        public void Indicator_anim_25_Default()
        {
            // Each block repeats its own copy of every event literal instead of sharing a
            // constant. Renaming an event in the animation data means updating that literal in
            // every indicator block that uses it, or the renamed event will no longer match.
            _indicator_anim_25.PostStateMachineEvent("default");
        }

        public void Indicator_anim_25_HideMega()
        {
            _indicator_anim_25.PostStateMachineEvent("hide_mega");
        }

        public void Indicator_anim_25_ShowMega()
        {
            _indicator_anim_25.PostStateMachineEvent("show_mega");
        }

        public void Indicator_anim_25_StaticMega()
        {
            _indicator_anim_25.PostStateMachineEvent("static_mega");
        }

        public void Indicator_anim_25_IntroMega()
        {
            _indicator_anim_25.PostStateMachineEvent("intro_mega");
        }

        public void Indicator_anim_25_SlowMega()
        {
            _indicator_anim_25.PostStateMachineEvent("slow_mega");
        }

        public void Indicator_anim_25_WinMega()
        {
            _indicator_anim_25.PostStateMachineEvent("win_mega");
        }

        public void Indicator_anim_25_HideGrand()
        {
            // Hide and show are posted per tier, so hiding grand on indicator 25 says nothing
            // about its mega or super state; a caller that wants every tier hidden posts each hide
            // event separately.
            _indicator_anim_25.PostStateMachineEvent("hide_grand");
        }

        public void Indicator_anim_25_ShowGrand()
        {
            _indicator_anim_25.PostStateMachineEvent("show_grand");
        }

        public void Indicator_anim_25_StaticGrand()
        {
            _indicator_anim_25.PostStateMachineEvent("static_grand");
        }

        public void Indicator_anim_25_IntroGrand()
        {
            _indicator_anim_25.PostStateMachineEvent("intro_grand");
        }

        public void Indicator_anim_25_SlowGrand()
        {
            _indicator_anim_25.PostStateMachineEvent("slow_grand");
        }

        public void Indicator_anim_25_WinGrand()
        {
            _indicator_anim_25.PostStateMachineEvent("win_grand");
        }

        public void Indicator_anim_25_HideSuper()
        {
            _indicator_anim_25.PostStateMachineEvent("hide_super");
        }

        public void Indicator_anim_25_ShowSuper()
        {
            _indicator_anim_25.PostStateMachineEvent("show_super");
        }

        public void Indicator_anim_25_StaticSuper()
        {
            _indicator_anim_25.PostStateMachineEvent("static_super");
        }

        public void Indicator_anim_25_IntroSuper()
        {
            _indicator_anim_25.PostStateMachineEvent("intro_super");
        }

        public void Indicator_anim_25_SlowSuper()
        {
            _indicator_anim_25.PostStateMachineEvent("slow_super");
        }

        public void Indicator_anim_25_WinSuper()
        {
            _indicator_anim_25.PostStateMachineEvent("win_super");
        }

        /// <summary>
        /// Indicator:26
        /// </summary>
        public void Indicator_anim_26_Default()
        {
            // To add an indicator, copy a full block, then change both the number in every method
            // name and the field it posts to. The number in the name is the only link between a
            // method and its field.
            _indicator_anim_26.PostStateMachineEvent("default");
        }

        public void Indicator_anim_26_HideMega()
        {
            _indicator_anim_26.PostStateMachineEvent("hide_mega");
        }

        public void Indicator_anim_26_ShowMega()
        {
            _indicator_anim_26.PostStateMachineEvent("show_mega");
        }

        public void Indicator_anim_26_StaticMega()
        {
            _indicator_anim_26.PostStateMachineEvent("static_mega");
        }

        public void Indicator_anim_26_IntroMega()
        {
            _indicator_anim_26.PostStateMachineEvent("intro_mega");
        }

        public void Indicator_anim_26_SlowMega()
        {
            _indicator_anim_26.PostStateMachineEvent("slow_mega");
        }

        public void Indicator_anim_26_WinMega()
        {
            _indicator_anim_26.PostStateMachineEvent("win_mega");
        }

        public void Indicator_anim_26_HideGrand()
        {
            // The name and the field must agree: every method in this block posts to
            // _indicator_anim_26, and a copied method left pointing at another field would animate
            // the wrong indicator without any compile error.
            _indicator_anim_26.PostStateMachineEvent("hide_grand");
        }

        public void Indicator_anim_26_ShowGrand()
        {
            _indicator_anim_26.PostStateMachineEvent("show_grand");
        }

        public void Indicator_anim_26_StaticGrand()
        {
            _indicator_anim_26.PostStateMachineEvent("static_grand");
        }

        public void Indicator_anim_26_IntroGrand()
        {
            _indicator_anim_26.PostStateMachineEvent("intro_grand");
        }

        public void Indicator_anim_26_SlowGrand()
        {
            _indicator_anim_26.PostStateMachineEvent("slow_grand");
        }

        public void Indicator_anim_26_WinGrand()
        {
            _indicator_anim_26.PostStateMachineEvent("win_grand");
        }

        public void Indicator_anim_26_HideSuper()
        {
            _indicator_anim_26.PostStateMachineEvent("hide_super");
        }

        public void Indicator_anim_26_ShowSuper()
        {
            _indicator_anim_26.PostStateMachineEvent("show_super");
        }

        public void Indicator_anim_26_StaticSuper()
        {
            _indicator_anim_26.PostStateMachineEvent("static_super");
        }

        public void Indicator_anim_26_IntroSuper()
        {
            _indicator_anim_26.PostStateMachineEvent("intro_super");
        }

        public void Indicator_anim_26_SlowSuper()
        {
            _indicator_anim_26.PostStateMachineEvent("slow_super");
        }

        public void Indicator_anim_26_WinSuper()
        {
            _indicator_anim_26.PostStateMachineEvent("win_super");
        }

        /// <summary>
        /// Indicator:27
        /// </summary>
        public void Indicator_anim_27_Default()
        {
            // Indicator 27 follows the same pattern. Default first, then mega, grand and super,
            // each with hide, show, static, intro, slow and win, all posted to _indicator_anim_27.
            _indicator_anim_27.PostStateMachineEvent("default");
        }

        public void Indicator_anim_27_HideMega()
        {
            _indicator_anim_27.PostStateMachineEvent("hide_mega");
        }

        public void Indicator_anim_27_ShowMega()
        {
            _indicator_anim_27.PostStateMachineEvent("show_mega");
        }

        public void Indicator_anim_27_StaticMega()
        {
            _indicator_anim_27.PostStateMachineEvent("static_mega");
        }

        public void Indicator_anim_27_IntroMega()
        {
            _indicator_anim_27.PostStateMachineEvent("intro_mega");
        }

        public void Indicator_anim_27_SlowMega()
        {
            _indicator_anim_27.PostStateMachineEvent("slow_mega");
        }

        public void Indicator_anim_27_WinMega()
        {
            _indicator_anim_27.PostStateMachineEvent("win_mega");
        }

        public void Indicator_anim_27_HideGrand()
        {
            // Because these calls return void, the caller gets no confirmation that the transition
            // happened. Any follow-up that depends on the animation finishing must be driven from
            // elsewhere, not from the return of this method.
            _indicator_anim_27.PostStateMachineEvent("hide_grand");
        }

        public void Indicator_anim_27_ShowGrand()
        {
            _indicator_anim_27.PostStateMachineEvent("show_grand");
        }

        public void Indicator_anim_27_StaticGrand()
        {
            _indicator_anim_27.PostStateMachineEvent("static_grand");
        }

        public void Indicator_anim_27_IntroGrand()
        {
            _indicator_anim_27.PostStateMachineEvent("intro_grand");
        }

        public void Indicator_anim_27_SlowGrand()
        {
            _indicator_anim_27.PostStateMachineEvent("slow_grand");
        }

        public void Indicator_anim_27_WinGrand()
        {
            _indicator_anim_27.PostStateMachineEvent("win_grand");
        }

        public void Indicator_anim_27_HideSuper()
        {
            _indicator_anim_27.PostStateMachineEvent("hide_super");
        }

        public void Indicator_anim_27_ShowSuper()
        {
            _indicator_anim_27.PostStateMachineEvent("show_super");
        }

        public void Indicator_anim_27_StaticSuper()
        {
            _indicator_anim_27.PostStateMachineEvent("static_super");
        }

        public void Indicator_anim_27_IntroSuper()
        {
            _indicator_anim_27.PostStateMachineEvent("intro_super");
        }

        public void Indicator_anim_27_SlowSuper()
        {
            _indicator_anim_27.PostStateMachineEvent("slow_super");
        }

        public void Indicator_anim_27_WinSuper()
        {
            _indicator_anim_27.PostStateMachineEvent("win_super");
        }

        /// <summary>
        /// Indicator:28
        /// </summary>
        public void Indicator_anim_28_Default()
        {
            // Indicator 28 block. The strings are identical to the other indicators, so one state
            // machine definition can serve all of them as long as its event names stay in step
            // with these literals.
            _indicator_anim_28.PostStateMachineEvent("default");
        }

        public void Indicator_anim_28_HideMega()
        {
            _indicator_anim_28.PostStateMachineEvent("hide_mega");
        }

        public void Indicator_anim_28_ShowMega()
        {
            _indicator_anim_28.PostStateMachineEvent("show_mega");
        }

        public void Indicator_anim_28_StaticMega()
        {
            _indicator_anim_28.PostStateMachineEvent("static_mega");
        }

        public void Indicator_anim_28_IntroMega()
        {
            _indicator_anim_28.PostStateMachineEvent("intro_mega");
        }

        public void Indicator_anim_28_SlowMega()
        {
            _indicator_anim_28.PostStateMachineEvent("slow_mega");
        }

        public void Indicator_anim_28_WinMega()
        {
            _indicator_anim_28.PostStateMachineEvent("win_mega");
        }

        public void Indicator_anim_28_HideGrand()
        {
            _indicator_anim_28.PostStateMachineEvent("hide_grand");
        }

        public void Indicator_anim_28_ShowGrand()
        {
            _indicator_anim_28.PostStateMachineEvent("show_grand");
        }

        public void Indicator_anim_28_StaticGrand()
        {
            // static_grand here, like the other static events, is a distinct event for the
            // animation. Whether it interrupts a running intro or waits for it is decided by the
            // state machine, not by this code.
            _indicator_anim_28.PostStateMachineEvent("static_grand");
        }

        public void Indicator_anim_28_IntroGrand()
        {
            _indicator_anim_28.PostStateMachineEvent("intro_grand");
        }

        public void Indicator_anim_28_SlowGrand()
        {
            _indicator_anim_28.PostStateMachineEvent("slow_grand");
        }

        public void Indicator_anim_28_WinGrand()
        {
            _indicator_anim_28.PostStateMachineEvent("win_grand");
        }

        public void Indicator_anim_28_HideSuper()
        {
            _indicator_anim_28.PostStateMachineEvent("hide_super");
        }

        public void Indicator_anim_28_ShowSuper()
        {
            _indicator_anim_28.PostStateMachineEvent("show_super");
        }

        public void Indicator_anim_28_StaticSuper()
        {
            _indicator_anim_28.PostStateMachineEvent("static_super");
        }

        public void Indicator_anim_28_IntroSuper()
        {
            _indicator_anim_28.PostStateMachineEvent("intro_super");
        }

        public void Indicator_anim_28_SlowSuper()
        {
            _indicator_anim_28.PostStateMachineEvent("slow_super");
        }

        public void Indicator_anim_28_WinSuper()
        {
            _indicator_anim_28.PostStateMachineEvent("win_super");
        }

        /// <summary>
        /// Indicator:29
        /// </summary>
        public void Indicator_anim_29_Default()
        {
            // Indicator 29 block, posting to _indicator_anim_29. Its events are independent of the
            // neighbouring indicators, so several indicators can be driven in the same frame
            // without affecting one another.
            _indicator_anim_29.PostStateMachineEvent("default");
        }

        public void Indicator_anim_29_HideMega()
        {
            _indicator_anim_29.PostStateMachineEvent("hide_mega");
        }

        public void Indicator_anim_29_ShowMega()
        {
            _indicator_anim_29.PostStateMachineEvent("show_mega");
        }

        public void Indicator_anim_29_StaticMega()
        {
            _indicator_anim_29.PostStateMachineEvent("static_mega");
        }

        public void Indicator_anim_29_IntroMega()
        {
            _indicator_anim_29.PostStateMachineEvent("intro_mega");
        }

        public void Indicator_anim_29_SlowMega()
        {
            _indicator_anim_29.PostStateMachineEvent("slow_mega");
        }

        public void Indicator_anim_29_WinMega()
        {
            _indicator_anim_29.PostStateMachineEvent("win_mega");
        }

        public void Indicator_anim_29_HideGrand()
        {
            _indicator_anim_29.PostStateMachineEvent("hide_grand");
        }

        public void Indicator_anim_29_ShowGrand()
        {
            _indicator_anim_29.PostStateMachineEvent("show_grand");
        }

        public void Indicator_anim_29_StaticGrand()
        {
            _indicator_anim_29.PostStateMachineEvent("static_grand");
        }

        public void Indicator_anim_29_IntroGrand()
        {
            _indicator_anim_29.PostStateMachineEvent("intro_grand");
        }

        public void Indicator_anim_29_SlowGrand()
        {
            _indicator_anim_29.PostStateMachineEvent("slow_grand");
        }

        public void Indicator_anim_29_WinGrand()
        {
            _indicator_anim_29.PostStateMachineEvent("win_grand");
        }

        public void Indicator_anim_29_HideSuper()
        {
            // Hiding the super tier on indicator 29 leaves its mega and grand tiers untouched;
            // only the single event named here is posted.
            _indicator_anim_29.PostStateMachineEvent("hide_super");
        }

        public void Indicator_anim_29_ShowSuper()
        {
            _indicator_anim_29.PostStateMachineEvent("show_super");
        }

        public void Indicator_anim_29_StaticSuper()
        {
            _indicator_anim_29.PostStateMachineEvent("static_super");
        }

        public void Indicator_anim_29_IntroSuper()
        {
            _indicator_anim_29.PostStateMachineEvent("intro_super");
        }

        public void Indicator_anim_29_SlowSuper()
        {
            _indicator_anim_29.PostStateMachineEvent("slow_super");
        }

        public void Indicator_anim_29_WinSuper()
        {
            _indicator_anim_29.PostStateMachineEvent("win_super");
        }

        /// <summary>
        /// Indicator:30
        /// </summary>
        public void Indicator_anim_30_Default()
        {
            // Indicator 30 block. Posting to _indicator_anim_30 with the same event vocabulary
            // keeps callers free to pick an indicator by number and an event by action and tier.
            _indicator_anim_30.PostStateMachineEvent("default");
        }

        public void Indicator_anim_30_HideMega()
        {
            _indicator_anim_30.PostStateMachineEvent("hide_mega");
        }

        public void Indicator_anim_30_ShowMega()
        {
            _indicator_anim_30.PostStateMachineEvent("show_mega");
        }

        public void Indicator_anim_30_StaticMega()
        {
            _indicator_anim_30.PostStateMachineEvent("static_mega");
        }

        public void Indicator_anim_30_IntroMega()
        {
            _indicator_anim_30.PostStateMachineEvent("intro_mega");
        }

        public void Indicator_anim_30_SlowMega()
        {
            _indicator_anim_30.PostStateMachineEvent("slow_mega");
        }

        public void Indicator_anim_30_WinMega()
        {
            _indicator_anim_30.PostStateMachineEvent("win_mega");
        }

        public void Indicator_anim_30_HideGrand()
        {
            _indicator_anim_30.PostStateMachineEvent("hide_grand");
        }

        public void Indicator_anim_30_ShowGrand()
        {
            _indicator_anim_30.PostStateMachineEvent("show_grand");
        }

        public void Indicator_anim_30_StaticGrand()
        {
            _indicator_anim_30.PostStateMachineEvent("static_grand");
        }

        public void Indicator_anim_30_IntroGrand()
        {
            _indicator_anim_30.PostStateMachineEvent("intro_grand");
        }

        public void Indicator_anim_30_SlowGrand()
        {
            _indicator_anim_30.PostStateMachineEvent("slow_grand");
        }

        public void Indicator_anim_30_WinGrand()
        {
            _indicator_anim_30.PostStateMachineEvent("win_grand");
        }

        public void Indicator_anim_30_HideSuper()
        {
            _indicator_anim_30.PostStateMachineEvent("hide_super");
        }

        public void Indicator_anim_30_ShowSuper()
        {
            _indicator_anim_30.PostStateMachineEvent("show_super");
        }

        public void Indicator_anim_30_StaticSuper()
        {
            _indicator_anim_30.PostStateMachineEvent("static_super");
        }

        public void Indicator_anim_30_IntroSuper()
        {
            _indicator_anim_30.PostStateMachineEvent("intro_super");
        }

        public void Indicator_anim_30_SlowSuper()
        {
            // Worked example of the mapping: Indicator_anim_30_SlowSuper lowercases Slow to slow
            // and Super to super, then joins them with an underscore to post "slow_super".
            _indicator_anim_30.PostStateMachineEvent("slow_super");
        }

        public void Indicator_anim_30_WinSuper()
        {
            _indicator_anim_30.PostStateMachineEvent("win_super");
        }

        /// <summary>
        /// Indicator:31
        /// </summary>
        public void Indicator_anim_31_Default()
        {
            // Indicator 31 block, targeting _indicator_anim_31 with the same default, mega, grand
            // and super events as the blocks above.
            _indicator_anim_31.PostStateMachineEvent("default");
        }

        public void Indicator_anim_31_HideMega()
        {
            _indicator_anim_31.PostStateMachineEvent("hide_mega");
        }

        public void Indicator_anim_31_ShowMega()
        {
            _indicator_anim_31.PostStateMachineEvent("show_mega");
        }

        public void Indicator_anim_31_StaticMega()
        {
            _indicator_anim_31.PostStateMachineEvent("static_mega");
        }

        public void Indicator_anim_31_IntroMega()
        {
            _indicator_anim_31.PostStateMachineEvent("intro_mega");
        }

        public void Indicator_anim_31_SlowMega()
        {
            _indicator_anim_31.PostStateMachineEvent("slow_mega");
        }

        public void Indicator_anim_31_WinMega()
        {
            _indicator_anim_31.PostStateMachineEvent("win_mega");
        }

        public void Indicator_anim_31_HideGrand()
        {
            _indicator_anim_31.PostStateMachineEvent("hide_grand");
        }

        public void Indicator_anim_31_ShowGrand()
        {
            _indicator_anim_31.PostStateMachineEvent("show_grand");
        }

        public void Indicator_anim_31_StaticGrand()
        {
            _indicator_anim_31.PostStateMachineEvent("static_grand");
        }

        public void Indicator_anim_31_IntroGrand()
        {
            _indicator_anim_31.PostStateMachineEvent("intro_grand");
        }

        public void Indicator_anim_31_SlowGrand()
        {
            _indicator_anim_31.PostStateMachineEvent("slow_grand");
        }

        public void Indicator_anim_31_WinGrand()
        {
            _indicator_anim_31.PostStateMachineEvent("win_grand");
        }

        public void Indicator_anim_31_HideSuper()
        {
            _indicator_anim_31.PostStateMachineEvent("hide_super");
        }

        public void Indicator_anim_31_ShowSuper()
        {
            _indicator_anim_31.PostStateMachineEvent("show_super");
        }

        public void Indicator_anim_31_StaticSuper()
        {
            _indicator_anim_31.PostStateMachineEvent("static_super");
        }

        public void Indicator_anim_31_IntroSuper()
        {
            _indicator_anim_31.PostStateMachineEvent("intro_super");
        }

        public void Indicator_anim_31_SlowSuper()
        {
            _indicator_anim_31.PostStateMachineEvent("slow_super");
        }

        public void Indicator_anim_31_WinSuper()
        {
            // This is the last event posted to indicator 31; the following block moves on to the
            // _indicator_anim_32 field.
            _indicator_anim_31.PostStateMachineEvent("win_super");
        }

        /// <summary>
        /// Indicator:32
        /// </summary>
        public void Indicator_anim_32_Default()
        {
            // Indicator 32 block. Default resets the whole indicator without a tier, and the
            // methods after it post tier events to _indicator_anim_32.
            _indicator_anim_32.PostStateMachineEvent("default");
        }

        public void Indicator_anim_32_HideMega()
        {
            _indicator_anim_32.PostStateMachineEvent("hide_mega");
        }

        public void Indicator_anim_32_ShowMega()
        {
            _indicator_anim_32.PostStateMachineEvent("show_mega");
        }

        public void Indicator_anim_32_StaticMega()
        {
            _indicator_anim_32.PostStateMachineEvent("static_mega");
        }

        public void Indicator_anim_32_IntroMega()
        {
            _indicator_anim_32.PostStateMachineEvent("intro_mega");
        }

        public void Indicator_anim_32_SlowMega()
        {
            _indicator_anim_32.PostStateMachineEvent("slow_mega");
        }

        public void Indicator_anim_32_WinMega()
        {
            _indicator_anim_32.PostStateMachineEvent("win_mega");
        }

        public void Indicator_anim_32_HideGrand()
        {
            _indicator_anim_32.PostStateMachineEvent("hide_grand");
        }

        public void Indicator_anim_32_ShowGrand()
        {
            _indicator_anim_32.PostStateMachineEvent("show_grand");
        }

        public void Indicator_anim_32_StaticGrand()
        {
            _indicator_anim_32.PostStateMachineEvent("static_grand");
        }

        public void Indicator_anim_32_IntroGrand()
        {
            _indicator_anim_32.PostStateMachineEvent("intro_grand");
        }

        public void Indicator_anim_32_SlowGrand()
        {
            // Like every method here, this only posts the event name. A slow_grand call on
            // indicator 32 has no effect on its mega state or on any other indicator.
            _indicator_anim_32.PostStateMachineEvent("slow_grand");
        }

    }
}
