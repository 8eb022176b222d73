/*
 * Drives a set of numbered indicator animations by posting fixed, named state-machine events to
 * them, with one public parameterless method per indicator and event. Each method passes a single
 * string literal to PostStateMachineEvent on the field whose number appears in the method name.
 * The number picks the receiver and the rest of the name picks the event. Event strings pair a
 * verb (hide, show, static, intro, slow, win) with a tier (mega, grand, super), plus a bare
 * "default". The methods hold no state, check nothing and need no call order, so callers must
 * arrange any sequence of indicator states.
 */
using Monosyne.Ext;
using SF.Common.UI;
using BRITEVEX.AnimationPlayer.Contracts;

namespace BRITEVEX.ContributiveBonus.UI.TrillionaireFactory.View
{
    public partial class TrillionaireFactoryMiniGame : PopupV3<Monosyne.Unit>,  IAnimationPlayerLogger
    {
        /// <summary>
        /// Posts "static_super" to the third indicator. The literal is passed unchanged, so it must
        /// spell the intended event exactly. A misspelled literal still compiles, and the mistake
        /// only shows up when the animation runs.
        /// </summary>
        public void Indicator_anim_3_StaticSuper()
        {
            _indicator_anim_3.PostStateMachineEvent("static_super");
        }

        /// <summary>
        /// Intro, slow and win for the super tier follow the same one-line shape. None of them
        /// posts a show or static event first. A caller that needs a lead-in before this event has
        /// to make those calls itself, in the order it wants.
        /// </summary>
        public void Indicator_anim_3_IntroSuper()
        {
            _indicator_anim_3.PostStateMachineEvent("intro_super");
        }

        public void Indicator_anim_3_SlowSuper()
        {
            _indicator_anim_3.PostStateMachineEvent("slow_super");
        }

        public void Indicator_anim_3_WinSuper()
        {
            _indicator_anim_3.PostStateMachineEvent("win_super");
        }
        /// <summary>
        /// Start of the fourth indicator's group: one "default" method, then the six verbs for each
        /// of the three tiers, nineteen methods in all. Every one of them posts to
        /// _indicator_anim_4 only.
        /// </summary>
        public void Indicator_anim_4_Default()
        {
            // "default" is the only event name in this class with no tier suffix and no
            // underscore, so it is the one literal that does not follow the verb_tier rule.
            _indicator_anim_4.PostStateMachineEvent("default");
        }

        /// <summary>
        /// The mapping used throughout is that the verb and tier in the method name are lowercased
        /// and joined with an underscore, so HideMega becomes "hide_mega". Keep that rule when
        /// adding a method so that its name still tells a reader exactly what string is sent.
        /// </summary>
        public void Indicator_anim_4_HideMega()
        {
            _indicator_anim_4.PostStateMachineEvent("hide_mega");
        }

        public void Indicator_anim_4_ShowMega()
        {
            _indicator_anim_4.PostStateMachineEvent("show_mega");
        }

        public void Indicator_anim_4_StaticMega()
        {
            _indicator_anim_4.PostStateMachineEvent("static_mega");
        }

        public void Indicator_anim_4_IntroMega()
        {
            _indicator_anim_4.PostStateMachineEvent("intro_mega");
        }

        public void Indicator_anim_4_SlowMega()
        {
            // Example: Indicator_anim_4_SlowMega() posts "slow_mega" to _indicator_anim_4 and
            // returns. It reads no other field and changes nothing in this class, so the result
            // depends only on how the receiving animation handles the event.
            _indicator_anim_4.PostStateMachineEvent("slow_mega");
        }

        public void Indicator_anim_4_WinMega()
        {
            _indicator_anim_4.PostStateMachineEvent("win_mega");
        }

        /// <summary>
        /// The grand tier starts here, with the same six verbs in the same order as mega. Only the
        /// suffix of the literal changes, so ShowGrand posts "show_grand" where ShowMega posted
        /// "show_mega".
        /// </summary>
        public void Indicator_anim_4_HideGrand()
        {
            _indicator_anim_4.PostStateMachineEvent("hide_grand");
        }

        public void Indicator_anim_4_ShowGrand()
        {
            _indicator_anim_4.PostStateMachineEvent("show_grand");
        }

        public void Indicator_anim_4_StaticGrand()
        {
            _indicator_anim_4.PostStateMachineEvent("static_grand");
        }

        public void Indicator_anim_4_IntroGrand()
        {
            _indicator_anim_4.PostStateMachineEvent("intro_grand");
        }

        public void Indicator_anim_4_SlowGrand()
        {
            _indicator_anim_4.PostStateMachineEvent("slow_grand");
        }

        public void Indicator_anim_4_WinGrand()
        {
            _indicator_anim_4.PostStateMachineEvent("win_grand");
        }

        /// <summary>
        /// The super tier repeats hide, show, static, intro, slow and win. Each method holds its
        /// own literal rather than a shared constant. Renaming a super event therefore means
        /// editing the matching method in every indicator's group, or the groups will post
        /// different strings.
        /// </summary>
        public void Indicator_anim_4_HideSuper()
        {
            _indicator_anim_4.PostStateMachineEvent("hide_super");
        }

        public void Indicator_anim_4_ShowSuper()
        {
            _indicator_anim_4.PostStateMachineEvent("show_super");
        }

        public void Indicator_anim_4_StaticSuper()
        {
            _indicator_anim_4.PostStateMachineEvent("static_super");
        }

        public void Indicator_anim_4_IntroSuper()
        {
            _indicator_anim_4.PostStateMachineEvent("intro_super");
        }

        public void Indicator_anim_4_SlowSuper()
        {
            _indicator_anim_4.PostStateMachineEvent("slow_super");
        }

        /// <summary>
        /// Last method of the fourth indicator's group. Calling it touches _indicator_anim_4 alone,
        /// and indicators 3 and 5 stay at whatever events they last received.
        /// </summary>
        public void Indicator_anim_4_WinSuper()
        {
            _indicator_anim_4.PostStateMachineEvent("win_super");
        }
        /// <summary>
        /// The fifth indicator has the same nineteen events as the fourth, posted to
        /// _indicator_anim_5. The literals are identical across indicators, so which method is
        /// called is the only thing that decides which animation receives a given string.
        /// </summary>
        public void Indicator_anim_5_Default()
        {
            _indicator_anim_5.PostStateMachineEvent("default");
        }

        public void Indicator_anim_5_HideMega()
        {
            _indicator_anim_5.PostStateMachineEvent("hide_mega");
        }

        public void Indicator_anim_5_ShowMega()
        {
            _indicator_anim_5.PostStateMachineEvent("show_mega");
        }

        public void Indicator_anim_5_StaticMega()
        {
            _indicator_anim_5.PostStateMachineEvent("static_mega");
        }

        public void Indicator_anim_5_IntroMega()
        {
            _indicator_anim_5.PostStateMachineEvent("intro_mega");
        }

        public void Indicator_anim_5_SlowMega()
        {
            _indicator_anim_5.PostStateMachineEvent("slow_mega");
        }

        /// <summary>
        /// Worked trace: Indicator_anim_5_WinMega() posts "win_mega" to _indicator_anim_5, returns
        /// nothing and records nothing. Calling it twice therefore posts the event twice, and
        /// whether a repeat has any effect is decided by the receiver, not here.
        /// </summary>
        public void Indicator_anim_5_WinMega()
        {
            _indicator_anim_5.PostStateMachineEvent("win_mega");
        }

        public void Indicator_anim_5_HideGrand()
        {
            _indicator_anim_5.PostStateMachineEvent("hide_grand");
        }

        public void Indicator_anim_5_ShowGrand()
        {
            _indicator_anim_5.PostStateMachineEvent("show_grand");
        }

        public void Indicator_anim_5_StaticGrand()
        {
            _indicator_anim_5.PostStateMachineEvent("static_grand");
        }

        public void Indicator_anim_5_IntroGrand()
        {
            _indicator_anim_5.PostStateMachineEvent("intro_grand");
        }

        public void Indicator_anim_5_SlowGrand()
        {
            // This call passes "slow_grand". The string that SlowGrand posts for indicator 4 is
            // the same one, so the receiving fields have to be set up to accept the same event
            // names.
            _indicator_anim_5.PostStateMachineEvent("slow_grand");
        }

        public void Indicator_anim_5_WinGrand()
        {
            _indicator_anim_5.PostStateMachineEvent("win_grand");
        }

        public void Indicator_anim_5_HideSuper()
        {
            _indicator_anim_5.PostStateMachineEvent("hide_super");
        }

        public void Indicator_anim_5_ShowSuper()
        {
            _indicator_anim_5.PostStateMachineEvent("show_super");
        }

        public void Indicator_anim_5_StaticSuper()
        {
            _indicator_anim_5.PostStateMachineEvent("static_super");
        }

        public void Indicator_anim_5_IntroSuper()
        {
            _indicator_anim_5.PostStateMachineEvent("intro_super");
        }

        public void Indicator_anim_5_SlowSuper()
        {
            _indicator_anim_5.PostStateMachineEvent("slow_super");
        }

        public void Indicator_anim_5_WinSuper()
        {
            _indicator_anim_5.PostStateMachineEvent("win_super");
        }
        /// <summary>
        /// The sixth indicator posts to _indicator_anim_6 with the same nineteen literals. No code
        /// links it to its neighbours, so keeping several indicators in step means calling each
        /// indicator's own method, one after another.
        /// </summary>
        public void Indicator_anim_6_Default()
        {
            _indicator_anim_6.PostStateMachineEvent("default");
        }

        public void Indicator_anim_6_HideMega()
        {
            _indicator_anim_6.PostStateMachineEvent("hide_mega");
        }

        public void Indicator_anim_6_ShowMega()
        {
            _indicator_anim_6.PostStateMachineEvent("show_mega");
        }

        public void Indicator_anim_6_StaticMega()
        {
            _indicator_anim_6.PostStateMachineEvent("static_mega");
        }

        public void Indicator_anim_6_IntroMega()
        {
            _indicator_anim_6.PostStateMachineEvent("intro_mega");
        }

        /// <summary>
        /// In every group, slow and win sit between intro and the next tier's hide. That order in
        /// the source is only layout and sets no order of calls.
        /// </summary>
        public void Indicator_anim_6_SlowMega()
        {
            _indicator_anim_6.PostStateMachineEvent("slow_mega");
        }

        public void Indicator_anim_6_WinMega()
        {
            _indicator_anim_6.PostStateMachineEvent("win_mega");
        }

        public void Indicator_anim_6_HideGrand()
        {
            _indicator_anim_6.PostStateMachineEvent("hide_grand");
        }

        public void Indicator_anim_6_ShowGrand()
        {
            _indicator_anim_6.PostStateMachineEvent("show_grand");
        }

        public void Indicator_anim_6_StaticGrand()
        {
            _indicator_anim_6.PostStateMachineEvent("static_grand");
        }

        public void Indicator_anim_6_IntroGrand()
        {
            _indicator_anim_6.PostStateMachineEvent("intro_grand");
        }

        public void Indicator_anim_6_SlowGrand()
        {
            _indicator_anim_6.PostStateMachineEvent("slow_grand");
        }

        public void Indicator_anim_6_WinGrand()
        {
            _indicator_anim_6.PostStateMachineEvent("win_grand");
        }

        public void Indicator_anim_6_HideSuper()
        {
            _indicator_anim_6.PostStateMachineEvent("hide_super");
        }

        public void Indicator_anim_6_ShowSuper()
        {
            _indicator_anim_6.PostStateMachineEvent("show_super");
        }

        public void Indicator_anim_6_StaticSuper()
        {
            // Sends "static_super" to _indicator_anim_6 only. The static events exist once per
            // tier, so holding another tier's static state takes that tier's own method.
            _indicator_anim_6.PostStateMachineEvent("static_super");
        }

        public void Indicator_anim_6_IntroSuper()
        {
            _indicator_anim_6.PostStateMachineEvent("intro_super");
        }

        public void Indicator_anim_6_SlowSuper()
        {
            _indicator_anim_6.PostStateMachineEvent("slow_super");
        }

        public void Indicator_anim_6_WinSuper()
        {
            _indicator_anim_6.PostStateMachineEvent("win_super");
        }
        /// <summary>
        /// The seventh indicator's group targets _indicator_anim_7 and posts the same event strings
        /// as the other groups.
        /// </summary>
        public void Indicator_anim_7_Default()
        {
            _indicator_anim_7.PostStateMachineEvent("default");
        }

        public void Indicator_anim_7_HideMega()
        {
            _indicator_anim_7.PostStateMachineEvent("hide_mega");
        }

        public void Indicator_anim_7_ShowMega()
        {
            _indicator_anim_7.PostStateMachineEvent("show_mega");
        }

        public void Indicator_anim_7_StaticMega()
        {
            _indicator_anim_7.PostStateMachineEvent("static_mega");
        }

        public void Indicator_anim_7_IntroMega()
        {
            _indicator_anim_7.PostStateMachineEvent("intro_mega");
        }

        public void Indicator_anim_7_SlowMega()
        {
            _indicator_anim_7.PostStateMachineEvent("slow_mega");
        }

        public void Indicator_anim_7_WinMega()
        {
            _indicator_anim_7.PostStateMachineEvent("win_mega");
        }

        public void Indicator_anim_7_HideGrand()
        {
            _indicator_anim_7.PostStateMachineEvent("hide_grand");
        }

        public void Indicator_anim_7_ShowGrand()
        {
            _indicator_anim_7.PostStateMachineEvent("show_grand");
        }

        public void Indicator_anim_7_StaticGrand()
        {
            _indicator_anim_7.PostStateMachineEvent("static_grand");
        }

        public void Indicator_anim_7_IntroGrand()
        {
            _indicator_anim_7.PostStateMachineEvent("intro_grand");
        }

        /// <summary>
        /// Example: Indicator_anim_7_SlowGrand() sends "slow_grand" to _indicator_anim_7. The mega
        /// and super events of the same indicator are different strings, so moving to another tier
        /// means posting that tier's event with a separate call.
        /// </summary>
        public void Indicator_anim_7_SlowGrand()
        {
            _indicator_anim_7.PostStateMachineEvent("slow_grand");
        }

        public void Indicator_anim_7_WinGrand()
        {
            _indicator_anim_7.PostStateMachineEvent("win_grand");
        }

        public void Indicator_anim_7_HideSuper()
        {
            _indicator_anim_7.PostStateMachineEvent("hide_super");
        }

        public void Indicator_anim_7_ShowSuper()
        {
            _indicator_anim_7.PostStateMachineEvent("show_super");
        }

        public void Indicator_anim_7_StaticSuper()
        {
            _indicator_anim_7.PostStateMachineEvent("static_super");
        }

        public void Indicator_anim_7_IntroSuper()
        {
            _indicator_anim_7.PostStateMachineEvent("intro_super");
        }

        public void Indicator_anim_7_SlowSuper()
        {
            // Posts "slow_super". The seventh indicator has separate slow events for each tier,
            // and this one carries the super suffix.
            _indicator_anim_7.PostStateMachineEvent("slow_super");
        }

        public void Indicator_anim_7_WinSuper()
        {
            _indicator_anim_7.PostStateMachineEvent("win_super");
        }
        /// <summary>
        /// The eighth indicator's group targets _indicator_anim_8. As in every group, the number in
        /// the method name and the number in the field name are the same, which is the only link
        /// between a method and its receiver.
        /// </summary>
        public void Indicator_anim_8_Default()
        {
            _indicator_anim_8.PostStateMachineEvent("default");
        }

        public void Indicator_anim_8_HideMega()
        {
            _indicator_anim_8.PostStateMachineEvent("hide_mega");
        }

        public void Indicator_anim_8_ShowMega()
        {
            _indicator_anim_8.PostStateMachineEvent("show_mega");
        }

        public void Indicator_anim_8_StaticMega()
        {
            _indicator_anim_8.PostStateMachineEvent("static_mega");
        }

        public void Indicator_anim_8_IntroMega()
        {
            _indicator_anim_8.PostStateMachineEvent("intro_mega");
        }

        public void Indicator_anim_8_SlowMega()
        {
            _indicator_anim_8.PostStateMachineEvent("slow_mega");
        }

        public void Indicator_anim_8_WinMega()
        {
            _indicator_anim_8.PostStateMachineEvent("win_mega");
        }

        public void Indicator_anim_8_HideGrand()
        {
            _indicator_anim_8.PostStateMachineEvent("hide_grand");
        }

        public void Indicator_anim_8_ShowGrand()
        {
            _indicator_anim_8.PostStateMachineEvent("show_grand");
        }

        public void Indicator_anim_8_StaticGrand()
        {
            _indicator_anim_8.PostStateMachineEvent("static_grand");
        }

        public void Indicator_anim_8_IntroGrand()
        {
            _indicator_anim_8.PostStateMachineEvent("intro_grand");
        }

        public void Indicator_anim_8_SlowGrand()
        {
            _indicator_anim_8.PostStateMachineEvent("slow_grand");
        }

        public void Indicator_anim_8_WinGrand()
        {
            _indicator_anim_8.PostStateMachineEvent("win_grand");
        }

        /// <summary>
        /// Hide and show of one tier are two separate events with no toggle. Nothing in this class
        /// pairs a hide with a show or undoes an earlier event, so each change of state is its own
        /// call.
        /// </summary>
        public void Indicator_anim_8_HideSuper()
        {
            _indicator_anim_8.PostStateMachineEvent("hide_super");
        }

        public void Indicator_anim_8_ShowSuper()
        {
            _indicator_anim_8.PostStateMachineEvent("show_super");
        }

        public void Indicator_anim_8_StaticSuper()
        {
            _indicator_anim_8.PostStateMachineEvent("static_super");
        }

        public void Indicator_anim_8_IntroSuper()
        {
            _indicator_anim_8.PostStateMachineEvent("intro_super");
        }

        public void Indicator_anim_8_SlowSuper()
        {
            _indicator_anim_8.PostStateMachineEvent("slow_super");
        }

        public void Indicator_anim_8_WinSuper()
        {
            _indicator_anim_8.PostStateMachineEvent("win_super");
        }
        /// <summary>
        /// The ninth indicator's group posts to _indicator_anim_9. A method added to any group must
        /// call that group's field, because a wrong field name sends the event to another indicator
        /// without any error.
        /// </summary>
        public void Indicator_anim_9_Default()
        {
            _indicator_anim_9.PostStateMachineEvent("default");
        }

        public void Indicator_anim_9_HideMega()
        {
            _indicator_anim_9.PostStateMachineEvent("hide_mega");
        }

        public void Indicator_anim_9_ShowMega()
        {
            _indicator_anim_9.PostStateMachineEvent("show_mega");
        }

        public void Indicator_anim_9_StaticMega()
        {
            _indicator_anim_9.PostStateMachineEvent("static_mega");
        }

        public void Indicator_anim_9_IntroMega()
        {
            _indicator_anim_9.PostStateMachineEvent("intro_mega");
        }

        public void Indicator_anim_9_SlowMega()
        {
            _indicator_anim_9.PostStateMachineEvent("slow_mega");
        }

        public void Indicator_anim_9_WinMega()
        {
            _indicator_anim_9.PostStateMachineEvent("win_mega");
        }

        public void Indicator_anim_9_HideGrand()
        {
            _indicator_anim_9.PostStateMachineEvent("hide_grand");
        }

        public void Indicator_anim_9_ShowGrand()
        {
            _indicator_anim_9.PostStateMachineEvent("show_grand");
        }

        public void Indicator_anim_9_StaticGrand()
        {
            _indicator_anim_9.PostStateMachineEvent("static_grand");
        }

        public void Indicator_anim_9_IntroGrand()
        {
            _indicator_anim_9.PostStateMachineEvent("intro_grand");
        }

        public void Indicator_anim_9_SlowGrand()
        {
            _indicator_anim_9.PostStateMachineEvent("slow_grand");
        }

        public void Indicator_anim_9_WinGrand()
        {
            _indicator_anim_9.PostStateMachineEvent("win_grand");
        }

        public void Indicator_anim_9_HideSuper()
        {
            _indicator_anim_9.PostStateMachineEvent("hide_super");
        }

        public void Indicator_anim_9_ShowSuper()
        {
            _indicator_anim_9.PostStateMachineEvent("show_super");
        }

        public void Indicator_anim_9_StaticSuper()
        {
            _indicator_anim_9.PostStateMachineEvent("static_super");
        }

        public void Indicator_anim_9_IntroSuper()
        {
            _indicator_anim_9.PostStateMachineEvent("intro_super");
        }

        public void Indicator_anim_9_SlowSuper()
        {
            _indicator_anim_9.PostStateMachineEvent("slow_super");
        }

        public void Indicator_anim_9_WinSuper()
        {
            _indicator_anim_9.PostStateMachineEvent("win_super");
        }
        /// <summary>
        /// The tenth indicator's group uses a two-digit number. The Indicator_anim_N_Verb to
        /// _indicator_anim_N pairing carries on unchanged, with the field here being
        /// _indicator_anim_10.
        /// </summary>
        public void Indicator_anim_10_Default()
        {
            _indicator_anim_10.PostStateMachineEvent("default");
        }

        public void Indicator_anim_10_HideMega()
        {
            _indicator_anim_10.PostStateMachineEvent("hide_mega");
        }

        public void Indicator_anim_10_ShowMega()
        {
            _indicator_anim_10.PostStateMachineEvent("show_mega");
        }

        public void Indicator_anim_10_StaticMega()
        {
            _indicator_anim_10.PostStateMachineEvent("static_mega");
        }

        public void Indicator_anim_10_IntroMega()
        {
            _indicator_anim_10.PostStateMachineEvent("intro_mega");
        }

        public void Indicator_anim_10_SlowMega()
        {
            _indicator_anim_10.PostStateMachineEvent("slow_mega");
        }

        public void Indicator_anim_10_WinMega()
        {
            _indicator_anim_10.PostStateMachineEvent("win_mega");
        }

        public void Indicator_anim_10_HideGrand()
        {
            _indicator_anim_10.PostStateMachineEvent("hide_grand");
        }

        public void Indicator_anim_10_ShowGrand()
        {
            _indicator_anim_10.PostStateMachineEvent("show_grand");
        }

        public void Indicator_anim_10_StaticGrand()
        {
            // Sends "static_grand" to _indicator_anim_10. Its result depends only on this literal
            // and that field, and no other state of the popup affects it.
            _indicator_anim_10.PostStateMachineEvent("static_grand");
        }

        public void Indicator_anim_10_IntroGrand()
        {
            _indicator_anim_10.PostStateMachineEvent("intro_grand");
        }

        public void Indicator_anim_10_SlowGrand()
        {
            _indicator_anim_10.PostStateMachineEvent("slow_grand");
        }

        public void Indicator_anim_10_WinGrand()
        {
            _indicator_anim_10.PostStateMachineEvent("win_grand");
        }

        public void Indicator_anim_10_HideSuper()
        {
            _indicator_anim_10.PostStateMachineEvent("hide_super");
        }

        public void Indicator_anim_10_ShowSuper()
        {
            _indicator_anim_10.PostStateMachineEvent("show_super");
        }

        public void Indicator_anim_10_StaticSuper()
        {
            _indicator_anim_10.PostStateMachineEvent("static_super");
        }

        public void Indicator_anim_10_IntroSuper()
        {
            _indicator_anim_10.PostStateMachineEvent("intro_super");
        }

        public void Indicator_anim_10_SlowSuper()
        {
            _indicator_anim_10.PostStateMachineEvent("slow_super");
        }

        public void Indicator_anim_10_WinSuper()
        {
            _indicator_anim_10.PostStateMachineEvent("win_super");
        }
        /// <summary>
        /// The eleventh indicator's group, for _indicator_anim_11, has the same nineteen events and
        /// the same verb_tier literals as the earlier full groups.
        /// </summary>
        public void Indicator_anim_11_Default()
        {
            _indicator_anim_11.PostStateMachineEvent("default");
        }

        public void Indicator_anim_11_HideMega()
        {
            _indicator_anim_11.PostStateMachineEvent("hide_mega");
        }

        public void Indicator_anim_11_ShowMega()
        {
            _indicator_anim_11.PostStateMachineEvent("show_mega");
        }

        public void Indicator_anim_11_StaticMega()
        {
            _indicator_anim_11.PostStateMachineEvent("static_mega");
        }

        public void Indicator_anim_11_IntroMega()
        {
            _indicator_anim_11.PostStateMachineEvent("intro_mega");
        }

        public void Indicator_anim_11_SlowMega()
        {
            _indicator_anim_11.PostStateMachineEvent("slow_mega");
        }

        public void Indicator_anim_11_WinMega()
        {
            _indicator_anim_11.PostStateMachineEvent("win_mega");
        }

        public void Indicator_anim_11_HideGrand()
        {
            _indicator_anim_11.PostStateMachineEvent("hide_grand");
        }

        public void Indicator_anim_11_ShowGrand()
        {
            _indicator_anim_11.PostStateMachineEvent("show_grand");
        }

        public void Indicator_anim_11_StaticGrand()
        {
            _indicator_anim_11.PostStateMachineEvent("static_grand");
        }

        public void Indicator_anim_11_IntroGrand()
        {
            _indicator_anim_11.PostStateMachineEvent("intro_grand");
        }

        public void Indicator_anim_11_SlowGrand()
        {
            // Posts "slow_grand" to _indicator_anim_11. Changing this literal alone would make the
            // eleventh indicator differ from all the others for the same method suffix.
            _indicator_anim_11.PostStateMachineEvent("slow_grand");
        }

        public void Indicator_anim_11_WinGrand()
        {
            _indicator_anim_11.PostStateMachineEvent("win_grand");
        }

        public void Indicator_anim_11_HideSuper()
        {
            _indicator_anim_11.PostStateMachineEvent("hide_super");
        }

        public void Indicator_anim_11_ShowSuper()
        {
            _indicator_anim_11.PostStateMachineEvent("show_super");
        }

        public void Indicator_anim_11_StaticSuper()
        {
            _indicator_anim_11.PostStateMachineEvent("static_super");
        }

        public void Indicator_anim_11_IntroSuper()
        {
            _indicator_anim_11.PostStateMachineEvent("intro_super");
        }

        public void Indicator_anim_11_SlowSuper()
        {
            _indicator_anim_11.PostStateMachineEvent("slow_super");
        }

        public void Indicator_anim_11_WinSuper()
        {
            _indicator_anim_11.PostStateMachineEvent("win_super");
        }
        /// <summary>
        /// The twelfth indicator's group posts to _indicator_anim_12. Every method in it is
        /// independent and can be called in any order, and each call makes exactly one
        /// PostStateMachineEvent call.
        /// </summary>
        public void Indicator_anim_12_Default()
        {
            _indicator_anim_12.PostStateMachineEvent("default");
        }

        public void Indicator_anim_12_HideMega()
        {
            _indicator_anim_12.PostStateMachineEvent("hide_mega");
        }

        public void Indicator_anim_12_ShowMega()
        {
            _indicator_anim_12.PostStateMachineEvent("show_mega");
        }

        public void Indicator_anim_12_StaticMega()
        {
            _indicator_anim_12.PostStateMachineEvent("static_mega");
        }

        public void Indicator_anim_12_IntroMega()
        {
            _indicator_anim_12.PostStateMachineEvent("intro_mega");
        }

        public void Indicator_anim_12_SlowMega()
        {
            _indicator_anim_12.PostStateMachineEvent("slow_mega");
        }

        public void Indicator_anim_12_WinMega()
        {
            _indicator_anim_12.PostStateMachineEvent("win_mega");
        }

        public void Indicator_anim_12_HideGrand()
        {
            _indicator_anim_12.PostStateMachineEvent("hide_grand");
        }

        public void Indicator_anim_12_ShowGrand()
        {
            _indicator_anim_12.PostStateMachineEvent("show_grand");
        }

        public void Indicator_anim_12_StaticGrand()
        {
            _indicator_anim_12.PostStateMachineEvent("static_grand");
        }

        public void Indicator_anim_12_IntroGrand()
        {
            _indicator_anim_12.PostStateMachineEvent("intro_grand");
        }

        public void Indicator_anim_12_SlowGrand()
        {
            // The twelfth indicator's "slow_grand". The string is the same as in every other
            // group, and the field alone makes it reach this animation.
            _indicator_anim_12.PostStateMachineEvent("slow_grand");
        }

        public void Indicator_anim_12_WinGrand()
        {
            _indicator_anim_12.PostStateMachineEvent("win_grand");
        }

        public void Indicator_anim_12_HideSuper()
        {
            _indicator_anim_12.PostStateMachineEvent("hide_super");
        }

        public void Indicator_anim_12_ShowSuper()
        {
            _indicator_anim_12.PostStateMachineEvent("show_super");
        }

        public void Indicator_anim_12_StaticSuper()
        {
            _indicator_anim_12.PostStateMachineEvent("static_super");
        }

        public void Indicator_anim_12_IntroSuper()
        {
            _indicator_anim_12.PostStateMachineEvent("intro_super");
        }

        public void Indicator_anim_12_SlowSuper()
        {
            _indicator_anim_12.PostStateMachineEvent("slow_super");
        }

        public void Indicator_anim_12_WinSuper()
        {
            _indicator_anim_12.PostStateMachineEvent("win_super");
        }
        /// <summary>
        /// The thirteenth indicator's group posts to _indicator_anim_13 and keeps the same naming
        /// and literals as the earlier groups.
        /// </summary>
        public void Indicator_anim_13_Default()
        {
            _indicator_anim_13.PostStateMachineEvent("default");
        }

        public void Indicator_anim_13_HideMega()
        {
            _indicator_anim_13.PostStateMachineEvent("hide_mega");
        }

        public void Indicator_anim_13_ShowMega()
        {
            _indicator_anim_13.PostStateMachineEvent("show_mega");
        }

        public void Indicator_anim_13_StaticMega()
        {
            _indicator_anim_13.PostStateMachineEvent("static_mega");
        }

        public void Indicator_anim_13_IntroMega()
        {
            _indicator_anim_13.PostStateMachineEvent("intro_mega");
        }

        public void Indicator_anim_13_SlowMega()
        {
            _indicator_anim_13.PostStateMachineEvent("slow_mega");
        }

        public void Indicator_anim_13_WinMega()
        {
            _indicator_anim_13.PostStateMachineEvent("win_mega");
        }

        /// <summary>
        /// Posts "hide_grand" to _indicator_anim_13. The method is void and returns right after the
        /// call, so a caller cannot tell from it whether the animation acted on the event.
        /// </summary>
        public void Indicator_anim_13_HideGrand()
        {
            _indicator_anim_13.PostStateMachineEvent("hide_grand");
        }
    }
}
