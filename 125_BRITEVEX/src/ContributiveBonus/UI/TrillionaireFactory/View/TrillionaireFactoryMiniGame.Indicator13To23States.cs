/*
 * Wraps event posting for a block of indicator animations: every public method here takes no
 * arguments, returns nothing and forwards one fixed string to PostStateMachineEvent on one of the
 * fields _indicator_anim_13 through _indicator_anim_23. The methods keep no state and check
 * nothing, so the caller alone chooses which events go out and in what order, and calling several
 * in a row posts them in call order. Each string is the method's suffix in lowercase snake case,
 * so Indicator_anim_17_SlowMega posts "slow_mega". Indicators 14 to 22 each get the same nineteen
 * wrappers: one "default" event plus hide, show, static, intro, slow and win for each of the mega,
 * grand and super tiers.
 */
using Monosyne;
using SF.Common.UI;
using static Monosyne.Ext.NodeExtensions;
using BRITEVEX.AnimationPlayer.Contracts;

namespace BRITEVEX.ContributiveBonus.UI.TrillionaireFactory.View
{
    public partial class TrillionaireFactoryMiniGame : PopupV3<Unit>, IAnimationPlayerLogger
    {
        /// <summary>
        /// Indicator 13's wrappers in this file start at the grand tier. The field is dereferenced
        /// directly with no null check, so _indicator_anim_13 must be assigned before this runs, or
        /// the call throws NullReferenceException right here.
        /// </summary>
        public void Indicator_anim_13_ShowGrand() =>
            _indicator_anim_13.PostStateMachineEvent("show_grand");

        /// <summary>
        /// Only the string literal reaches PostStateMachineEvent; the method name is never passed
        /// along. Renaming this method leaves the posted event unchanged, while editing
        /// "static_grand" changes what indicator 13 receives.
        /// </summary>
        public void Indicator_anim_13_StaticGrand() =>
            _indicator_anim_13.PostStateMachineEvent("static_grand");

        /// <summary>
        /// The literal is not checked at compile time, so a misspelled event name such as
        /// "intro_grnd" still builds and is posted as written. Keep the spelling identical to the
        /// matching methods of the other indicators.
        /// </summary>
        public void Indicator_anim_13_IntroGrand() =>
            _indicator_anim_13.PostStateMachineEvent("intro_grand");

        /// <summary>
        /// Any result of PostStateMachineEvent is dropped by this void expression body, so the
        /// caller gets no sign of whether the event was taken.
        /// </summary>
        public void Indicator_anim_13_SlowGrand() =>
            _indicator_anim_13.PostStateMachineEvent("slow_grand");

        /// <summary>
        /// Win is the last of the six per-tier wrappers in the fixed order hide, show, static,
        /// intro, slow, win. The same order repeats for every tier and every indicator below, which
        /// makes a missing or swapped entry easy to spot.
        /// </summary>
        public void Indicator_anim_13_WinGrand() =>
            _indicator_anim_13.PostStateMachineEvent("win_grand");

        /// <summary>
        /// The super tier begins here for indicator 13, following the same six-step naming as the
        /// grand tier above with the "_super" suffix.
        /// </summary>
        public void Indicator_anim_13_HideSuper() =>
            _indicator_anim_13.PostStateMachineEvent("hide_super");

        /// <summary>
        /// Each call targets only the field named by its number, so posting "show_super" here
        /// touches _indicator_anim_13 and no other indicator field.
        /// </summary>
        public void Indicator_anim_13_ShowSuper() =>
            _indicator_anim_13.PostStateMachineEvent("show_super");

        public void Indicator_anim_13_StaticSuper() =>
            _indicator_anim_13.PostStateMachineEvent("static_super");

        /// <summary>
        /// Posting "intro_super" does not first post "show_super" or any other event; if a sequence
        /// is needed, the caller must call each wrapper in turn.
        /// </summary>
        public void Indicator_anim_13_IntroSuper() =>
            _indicator_anim_13.PostStateMachineEvent("intro_super");

        public void Indicator_anim_13_SlowSuper() =>
            _indicator_anim_13.PostStateMachineEvent("slow_super");

        /// <summary>
        /// This is indicator 13's final wrapper in this file; the next method switches to the
        /// _indicator_anim_14 field.
        /// </summary>
        public void Indicator_anim_13_WinSuper() =>
            _indicator_anim_13.PostStateMachineEvent("win_super");

        /// <summary>
        /// Indicator 14 opens the uniform block: nineteen wrappers per indicator for 14 through 22,
        /// so 9 × 19 = 171 methods, plus eleven for indicator 13 and one for indicator 23, gives
        /// 183 public methods in this file. "default" is the only event with no tier suffix.
        /// </summary>
        public void Indicator_anim_14_Default() =>
            _indicator_anim_14.PostStateMachineEvent("default");

        /// <summary>
        /// The mega tier comes first in each full block, then grand, then super. A new tier or step
        /// should follow this order across all nine full blocks so they stay parallel.
        /// </summary>
        public void Indicator_anim_14_HideMega() =>
            _indicator_anim_14.PostStateMachineEvent("hide_mega");

        /// <summary>
        /// Copying a block to a new indicator needs both the number in the method name and the
        /// field name changed. The compiler cannot catch a copied wrapper that still points at the
        /// old field.
        /// </summary>
        public void Indicator_anim_14_ShowMega() =>
            _indicator_anim_14.PostStateMachineEvent("show_mega");

        public void Indicator_anim_14_StaticMega() =>
            _indicator_anim_14.PostStateMachineEvent("static_mega");

        public void Indicator_anim_14_IntroMega() =>
            _indicator_anim_14.PostStateMachineEvent("intro_mega");

        public void Indicator_anim_14_SlowMega() =>
            _indicator_anim_14.PostStateMachineEvent("slow_mega");

        /// <summary>
        /// Win closes the mega tier for indicator 14; the grand tier follows with the same six
        /// steps.
        /// </summary>
        public void Indicator_anim_14_WinMega() =>
            _indicator_anim_14.PostStateMachineEvent("win_mega");

        /// <summary>
        /// Hide is the first step of each tier here, so in every full block hide_grand comes
        /// directly after win_mega.
        /// </summary>
        public void Indicator_anim_14_HideGrand() =>
            _indicator_anim_14.PostStateMachineEvent("hide_grand");

        public void Indicator_anim_14_ShowGrand() =>
            _indicator_anim_14.PostStateMachineEvent("show_grand");

        public void Indicator_anim_14_StaticGrand() =>
            _indicator_anim_14.PostStateMachineEvent("static_grand");

        public void Indicator_anim_14_IntroGrand() =>
            _indicator_anim_14.PostStateMachineEvent("intro_grand");

        public void Indicator_anim_14_SlowGrand() =>
            _indicator_anim_14.PostStateMachineEvent("slow_grand");

        /// <summary>
        /// The string matches the method suffix exactly: WinGrand becomes "win_grand", with a
        /// lowercase first letter and an underscore before the tier.
        /// </summary>
        public void Indicator_anim_14_WinGrand() =>
            _indicator_anim_14.PostStateMachineEvent("win_grand");

        /// <summary>
        /// Indicator 14's super tier repeats the grand tier's six events with "_super"; together
        /// with mega and grand that makes eighteen tier events plus "default", the nineteen listed
        /// for this block.
        /// </summary>
        public void Indicator_anim_14_HideSuper() =>
            _indicator_anim_14.PostStateMachineEvent("hide_super");

        public void Indicator_anim_14_ShowSuper() =>
            _indicator_anim_14.PostStateMachineEvent("show_super");

        public void Indicator_anim_14_StaticSuper() =>
            _indicator_anim_14.PostStateMachineEvent("static_super");

        public void Indicator_anim_14_IntroSuper() =>
            _indicator_anim_14.PostStateMachineEvent("intro_super");

        public void Indicator_anim_14_SlowSuper() =>
            _indicator_anim_14.PostStateMachineEvent("slow_super");

        /// <summary>
        /// This is the last wrapper for _indicator_anim_14. Calling it has no effect on indicators
        /// 13 or 15, since each wrapper reads just one field.
        /// </summary>
        public void Indicator_anim_14_WinSuper() =>
            _indicator_anim_14.PostStateMachineEvent("win_super");

        /// <summary>
        /// Indicator 15 starts with the same "default" event as every full block; the block's
        /// structure is identical to indicator 14's, only the target field differs.
        /// </summary>
        public void Indicator_anim_15_Default() =>
            _indicator_anim_15.PostStateMachineEvent("default");

        public void Indicator_anim_15_HideMega() =>
            _indicator_anim_15.PostStateMachineEvent("hide_mega");

        public void Indicator_anim_15_ShowMega() =>
            _indicator_anim_15.PostStateMachineEvent("show_mega");

        public void Indicator_anim_15_StaticMega() =>
            _indicator_anim_15.PostStateMachineEvent("static_mega");

        public void Indicator_anim_15_IntroMega() =>
            _indicator_anim_15.PostStateMachineEvent("intro_mega");

        public void Indicator_anim_15_SlowMega() =>
            _indicator_anim_15.PostStateMachineEvent("slow_mega");

        /// <summary>
        /// win_mega for indicator 15 posts only to _indicator_anim_15. Posting the same event name
        /// to several indicators takes one call per indicator wrapper.
        /// </summary>
        public void Indicator_anim_15_WinMega() =>
            _indicator_anim_15.PostStateMachineEvent("win_mega");

        /// <summary>
        /// The grand tier of indicator 15 begins; as elsewhere, hide precedes show in declaration
        /// order, but the declaration order imposes nothing on the order of calls.
        /// </summary>
        public void Indicator_anim_15_HideGrand() =>
            _indicator_anim_15.PostStateMachineEvent("hide_grand");

        public void Indicator_anim_15_ShowGrand() =>
            _indicator_anim_15.PostStateMachineEvent("show_grand");

        public void Indicator_anim_15_StaticGrand() =>
            _indicator_anim_15.PostStateMachineEvent("static_grand");

        public void Indicator_anim_15_IntroGrand() =>
            _indicator_anim_15.PostStateMachineEvent("intro_grand");

        public void Indicator_anim_15_SlowGrand() =>
            _indicator_anim_15.PostStateMachineEvent("slow_grand");

        public void Indicator_anim_15_WinGrand() =>
            _indicator_anim_15.PostStateMachineEvent("win_grand");

        public void Indicator_anim_15_HideSuper() =>
            _indicator_anim_15.PostStateMachineEvent("hide_super");

        public void Indicator_anim_15_ShowSuper() =>
            _indicator_anim_15.PostStateMachineEvent("show_super");

        public void Indicator_anim_15_StaticSuper() =>
            _indicator_anim_15.PostStateMachineEvent("static_super");

        public void Indicator_anim_15_IntroSuper() =>
            _indicator_anim_15.PostStateMachineEvent("intro_super");

        public void Indicator_anim_15_SlowSuper() =>
            _indicator_anim_15.PostStateMachineEvent("slow_super");

        public void Indicator_anim_15_WinSuper() =>
            _indicator_anim_15.PostStateMachineEvent("win_super");

        /// <summary>
        /// Indicator 16's block has the same nineteen events as the blocks before it; the literal
        /// strings are identical across indicators, and only the receiving field tells them apart.
        /// </summary>
        public void Indicator_anim_16_Default() =>
            _indicator_anim_16.PostStateMachineEvent("default");

        public void Indicator_anim_16_HideMega() =>
            _indicator_anim_16.PostStateMachineEvent("hide_mega");

        public void Indicator_anim_16_ShowMega() =>
            _indicator_anim_16.PostStateMachineEvent("show_mega");

        public void Indicator_anim_16_StaticMega() =>
            _indicator_anim_16.PostStateMachineEvent("static_mega");

        public void Indicator_anim_16_IntroMega() =>
            _indicator_anim_16.PostStateMachineEvent("intro_mega");

        public void Indicator_anim_16_SlowMega() =>
            _indicator_anim_16.PostStateMachineEvent("slow_mega");

        /// <summary>
        /// A caller that wants the full mega sequence on indicator 16 has to call each of the six
        /// mega wrappers itself, since none of them chains to another.
        /// </summary>
        public void Indicator_anim_16_WinMega() =>
            _indicator_anim_16.PostStateMachineEvent("win_mega");

        /// <summary>
        /// hide_grand for indicator 16 is posted the moment this is called; nothing here waits on
        /// or queues behind an earlier event.
        /// </summary>
        public void Indicator_anim_16_HideGrand() =>
            _indicator_anim_16.PostStateMachineEvent("hide_grand");

        public void Indicator_anim_16_ShowGrand() =>
            _indicator_anim_16.PostStateMachineEvent("show_grand");

        public void Indicator_anim_16_StaticGrand() =>
            _indicator_anim_16.PostStateMachineEvent("static_grand");

        public void Indicator_anim_16_IntroGrand() =>
            _indicator_anim_16.PostStateMachineEvent("intro_grand");

        public void Indicator_anim_16_SlowGrand() =>
            _indicator_anim_16.PostStateMachineEvent("slow_grand");

        public void Indicator_anim_16_WinGrand() =>
            _indicator_anim_16.PostStateMachineEvent("win_grand");

        public void Indicator_anim_16_HideSuper() =>
            _indicator_anim_16.PostStateMachineEvent("hide_super");

        public void Indicator_anim_16_ShowSuper() =>
            _indicator_anim_16.PostStateMachineEvent("show_super");

        public void Indicator_anim_16_StaticSuper() =>
            _indicator_anim_16.PostStateMachineEvent("static_super");

        public void Indicator_anim_16_IntroSuper() =>
            _indicator_anim_16.PostStateMachineEvent("intro_super");

        public void Indicator_anim_16_SlowSuper() =>
            _indicator_anim_16.PostStateMachineEvent("slow_super");

        public void Indicator_anim_16_WinSuper() =>
            _indicator_anim_16.PostStateMachineEvent("win_super");

        /// <summary>
        /// Indicator 17 repeats the pattern; e.g. Indicator_anim_17_StaticSuper below posts
        /// "static_super" to _indicator_anim_17, and no other field is read.
        /// </summary>
        public void Indicator_anim_17_Default() =>
            _indicator_anim_17.PostStateMachineEvent("default");

        public void Indicator_anim_17_HideMega() =>
            _indicator_anim_17.PostStateMachineEvent("hide_mega");

        public void Indicator_anim_17_ShowMega() =>
            _indicator_anim_17.PostStateMachineEvent("show_mega");

        public void Indicator_anim_17_StaticMega() =>
            _indicator_anim_17.PostStateMachineEvent("static_mega");

        public void Indicator_anim_17_IntroMega() =>
            _indicator_anim_17.PostStateMachineEvent("intro_mega");

        public void Indicator_anim_17_SlowMega() =>
            _indicator_anim_17.PostStateMachineEvent("slow_mega");

        public void Indicator_anim_17_WinMega() =>
            _indicator_anim_17.PostStateMachineEvent("win_mega");

        public void Indicator_anim_17_HideGrand() =>
            _indicator_anim_17.PostStateMachineEvent("hide_grand");

        public void Indicator_anim_17_ShowGrand() =>
            _indicator_anim_17.PostStateMachineEvent("show_grand");

        public void Indicator_anim_17_StaticGrand() =>
            _indicator_anim_17.PostStateMachineEvent("static_grand");

        public void Indicator_anim_17_IntroGrand() =>
            _indicator_anim_17.PostStateMachineEvent("intro_grand");

        public void Indicator_anim_17_SlowGrand() =>
            _indicator_anim_17.PostStateMachineEvent("slow_grand");

        public void Indicator_anim_17_WinGrand() =>
            _indicator_anim_17.PostStateMachineEvent("win_grand");

        public void Indicator_anim_17_HideSuper() =>
            _indicator_anim_17.PostStateMachineEvent("hide_super");

        public void Indicator_anim_17_ShowSuper() =>
            _indicator_anim_17.PostStateMachineEvent("show_super");

        public void Indicator_anim_17_StaticSuper() =>
            _indicator_anim_17.PostStateMachineEvent("static_super");

        public void Indicator_anim_17_IntroSuper() =>
            _indicator_anim_17.PostStateMachineEvent("intro_super");

        public void Indicator_anim_17_SlowSuper() =>
            _indicator_anim_17.PostStateMachineEvent("slow_super");

        public void Indicator_anim_17_WinSuper() =>
            _indicator_anim_17.PostStateMachineEvent("win_super");

        /// <summary>
        /// Indicator 18's block starts here; _indicator_anim_18 has to be assigned before any of
        /// its nineteen wrappers is called.
        /// </summary>
        public void Indicator_anim_18_Default() =>
            _indicator_anim_18.PostStateMachineEvent("default");

        public void Indicator_anim_18_HideMega() =>
            _indicator_anim_18.PostStateMachineEvent("hide_mega");

        public void Indicator_anim_18_ShowMega() =>
            _indicator_anim_18.PostStateMachineEvent("show_mega");

        public void Indicator_anim_18_StaticMega() =>
            _indicator_anim_18.PostStateMachineEvent("static_mega");

        public void Indicator_anim_18_IntroMega() =>
            _indicator_anim_18.PostStateMachineEvent("intro_mega");

        public void Indicator_anim_18_SlowMega() =>
            _indicator_anim_18.PostStateMachineEvent("slow_mega");

        public void Indicator_anim_18_WinMega() =>
            _indicator_anim_18.PostStateMachineEvent("win_mega");

        public void Indicator_anim_18_HideGrand() =>
            _indicator_anim_18.PostStateMachineEvent("hide_grand");

        public void Indicator_anim_18_ShowGrand() =>
            _indicator_anim_18.PostStateMachineEvent("show_grand");

        public void Indicator_anim_18_StaticGrand() =>
            _indicator_anim_18.PostStateMachineEvent("static_grand");

        public void Indicator_anim_18_IntroGrand() =>
            _indicator_anim_18.PostStateMachineEvent("intro_grand");

        public void Indicator_anim_18_SlowGrand() =>
            _indicator_anim_18.PostStateMachineEvent("slow_grand");

        public void Indicator_anim_18_WinGrand() =>
            _indicator_anim_18.PostStateMachineEvent("win_grand");

        public void Indicator_anim_18_HideSuper() =>
            _indicator_anim_18.PostStateMachineEvent("hide_super");

        public void Indicator_anim_18_ShowSuper() =>
            _indicator_anim_18.PostStateMachineEvent("show_super");

        public void Indicator_anim_18_StaticSuper() =>
            _indicator_anim_18.PostStateMachineEvent("static_super");

        public void Indicator_anim_18_IntroSuper() =>
            _indicator_anim_18.PostStateMachineEvent("intro_super");

        public void Indicator_anim_18_SlowSuper() =>
            _indicator_anim_18.PostStateMachineEvent("slow_super");

        public void Indicator_anim_18_WinSuper() =>
            _indicator_anim_18.PostStateMachineEvent("win_super");

        /// <summary>
        /// Indicator 19 follows the same layout: "default", then mega, grand and super, six events
        /// each.
        /// </summary>
        public void Indicator_anim_19_Default() =>
            _indicator_anim_19.PostStateMachineEvent("default");

        public void Indicator_anim_19_HideMega() =>
            _indicator_anim_19.PostStateMachineEvent("hide_mega");

        public void Indicator_anim_19_ShowMega() =>
            _indicator_anim_19.PostStateMachineEvent("show_mega");

        public void Indicator_anim_19_StaticMega() =>
            _indicator_anim_19.PostStateMachineEvent("static_mega");

        public void Indicator_anim_19_IntroMega() =>
            _indicator_anim_19.PostStateMachineEvent("intro_mega");

        public void Indicator_anim_19_SlowMega() =>
            _indicator_anim_19.PostStateMachineEvent("slow_mega");

        public void Indicator_anim_19_WinMega() =>
            _indicator_anim_19.PostStateMachineEvent("win_mega");

        public void Indicator_anim_19_HideGrand() =>
            _indicator_anim_19.PostStateMachineEvent("hide_grand");

        public void Indicator_anim_19_ShowGrand() =>
            _indicator_anim_19.PostStateMachineEvent("show_grand");

        public void Indicator_anim_19_StaticGrand() =>
            _indicator_anim_19.PostStateMachineEvent("static_grand");

        public void Indicator_anim_19_IntroGrand() =>
            _indicator_anim_19.PostStateMachineEvent("intro_grand");

        public void Indicator_anim_19_SlowGrand() =>
            _indicator_anim_19.PostStateMachineEvent("slow_grand");

        public void Indicator_anim_19_WinGrand() =>
            _indicator_anim_19.PostStateMachineEvent("win_grand");

        public void Indicator_anim_19_HideSuper() =>
            _indicator_anim_19.PostStateMachineEvent("hide_super");

        public void Indicator_anim_19_ShowSuper() =>
            _indicator_anim_19.PostStateMachineEvent("show_super");

        public void Indicator_anim_19_StaticSuper() =>
            _indicator_anim_19.PostStateMachineEvent("static_super");

        public void Indicator_anim_19_IntroSuper() =>
            _indicator_anim_19.PostStateMachineEvent("intro_super");

        public void Indicator_anim_19_SlowSuper() =>
            _indicator_anim_19.PostStateMachineEvent("slow_super");

        public void Indicator_anim_19_WinSuper() =>
            _indicator_anim_19.PostStateMachineEvent("win_super");

        /// <summary>
        /// Indicator 20's wrappers are declared in the same order as the other full blocks, so the
        /// nth wrapper of each block posts the same string.
        /// </summary>
        public void Indicator_anim_20_Default() =>
            _indicator_anim_20.PostStateMachineEvent("default");

        public void Indicator_anim_20_HideMega() =>
            _indicator_anim_20.PostStateMachineEvent("hide_mega");

        public void Indicator_anim_20_ShowMega() =>
            _indicator_anim_20.PostStateMachineEvent("show_mega");

        public void Indicator_anim_20_StaticMega() =>
            _indicator_anim_20.PostStateMachineEvent("static_mega");

        public void Indicator_anim_20_IntroMega() =>
            _indicator_anim_20.PostStateMachineEvent("intro_mega");

        public void Indicator_anim_20_SlowMega() =>
            _indicator_anim_20.PostStateMachineEvent("slow_mega");

        public void Indicator_anim_20_WinMega() =>
            _indicator_anim_20.PostStateMachineEvent("win_mega");

        public void Indicator_anim_20_HideGrand() =>
            _indicator_anim_20.PostStateMachineEvent("hide_grand");

        public void Indicator_anim_20_ShowGrand() =>
            _indicator_anim_20.PostStateMachineEvent("show_grand");

        public void Indicator_anim_20_StaticGrand() =>
            _indicator_anim_20.PostStateMachineEvent("static_grand");

        public void Indicator_anim_20_IntroGrand() =>
            _indicator_anim_20.PostStateMachineEvent("intro_grand");

        public void Indicator_anim_20_SlowGrand() =>
            _indicator_anim_20.PostStateMachineEvent("slow_grand");

        public void Indicator_anim_20_WinGrand() =>
            _indicator_anim_20.PostStateMachineEvent("win_grand");

        public void Indicator_anim_20_HideSuper() =>
            _indicator_anim_20.PostStateMachineEvent("hide_super");

        public void Indicator_anim_20_ShowSuper() =>
            _indicator_anim_20.PostStateMachineEvent("show_super");

        public void Indicator_anim_20_StaticSuper() =>
            _indicator_anim_20.PostStateMachineEvent("static_super");

        public void Indicator_anim_20_IntroSuper() =>
            _indicator_anim_20.PostStateMachineEvent("intro_super");

        public void Indicator_anim_20_SlowSuper() =>
            _indicator_anim_20.PostStateMachineEvent("slow_super");

        public void Indicator_anim_20_WinSuper() =>
            _indicator_anim_20.PostStateMachineEvent("win_super");

        /// <summary>
        /// Indicator 21 opens with "default"; like all of these wrappers it is public, so any
        /// holder of the popup can post it at any time.
        /// </summary>
        public void Indicator_anim_21_Default() =>
            _indicator_anim_21.PostStateMachineEvent("default");

        public void Indicator_anim_21_HideMega() =>
            _indicator_anim_21.PostStateMachineEvent("hide_mega");

        public void Indicator_anim_21_ShowMega() =>
            _indicator_anim_21.PostStateMachineEvent("show_mega");

        public void Indicator_anim_21_StaticMega() =>
            _indicator_anim_21.PostStateMachineEvent("static_mega");

        public void Indicator_anim_21_IntroMega() =>
            _indicator_anim_21.PostStateMachineEvent("intro_mega");

        public void Indicator_anim_21_SlowMega() =>
            _indicator_anim_21.PostStateMachineEvent("slow_mega");

        public void Indicator_anim_21_WinMega() =>
            _indicator_anim_21.PostStateMachineEvent("win_mega");

        public void Indicator_anim_21_HideGrand() =>
            _indicator_anim_21.PostStateMachineEvent("hide_grand");

        public void Indicator_anim_21_ShowGrand() =>
            _indicator_anim_21.PostStateMachineEvent("show_grand");

        public void Indicator_anim_21_StaticGrand() =>
            _indicator_anim_21.PostStateMachineEvent("static_grand");

        public void Indicator_anim_21_IntroGrand() =>
            _indicator_anim_21.PostStateMachineEvent("intro_grand");

        public void Indicator_anim_21_SlowGrand() =>
            _indicator_anim_21.PostStateMachineEvent("slow_grand");

        public void Indicator_anim_21_WinGrand() =>
            _indicator_anim_21.PostStateMachineEvent("win_grand");

        public void Indicator_anim_21_HideSuper() =>
            _indicator_anim_21.PostStateMachineEvent("hide_super");

        public void Indicator_anim_21_ShowSuper() =>
            _indicator_anim_21.PostStateMachineEvent("show_super");

        public void Indicator_anim_21_StaticSuper() =>
            _indicator_anim_21.PostStateMachineEvent("static_super");

        public void Indicator_anim_21_IntroSuper() =>
            _indicator_anim_21.PostStateMachineEvent("intro_super");

        public void Indicator_anim_21_SlowSuper() =>
            _indicator_anim_21.PostStateMachineEvent("slow_super");

        public void Indicator_anim_21_WinSuper() =>
            _indicator_anim_21.PostStateMachineEvent("win_super");

        /// <summary>
        /// Indicator 22 is the last full nineteen-event block in this file.
        /// </summary>
        public void Indicator_anim_22_Default() =>
            _indicator_anim_22.PostStateMachineEvent("default");

        public void Indicator_anim_22_HideMega() =>
            _indicator_anim_22.PostStateMachineEvent("hide_mega");

        public void Indicator_anim_22_ShowMega() =>
            _indicator_anim_22.PostStateMachineEvent("show_mega");

        public void Indicator_anim_22_StaticMega() =>
            _indicator_anim_22.PostStateMachineEvent("static_mega");

        public void Indicator_anim_22_IntroMega() =>
            _indicator_anim_22.PostStateMachineEvent("intro_mega");

        public void Indicator_anim_22_SlowMega() =>
            _indicator_anim_22.PostStateMachineEvent("slow_mega");

        public void Indicator_anim_22_WinMega() =>
            _indicator_anim_22.PostStateMachineEvent("win_mega");

        public void Indicator_anim_22_HideGrand() =>
            _indicator_anim_22.PostStateMachineEvent("hide_grand");

        public void Indicator_anim_22_ShowGrand() =>
            _indicator_anim_22.PostStateMachineEvent("show_grand");

        public void Indicator_anim_22_StaticGrand() =>
            _indicator_anim_22.PostStateMachineEvent("static_grand");

        public void Indicator_anim_22_IntroGrand() =>
            _indicator_anim_22.PostStateMachineEvent("intro_grand");

        public void Indicator_anim_22_SlowGrand() =>
            _indicator_anim_22.PostStateMachineEvent("slow_grand");

        public void Indicator_anim_22_WinGrand() =>
            _indicator_anim_22.PostStateMachineEvent("win_grand");

        public void Indicator_anim_22_HideSuper() =>
            _indicator_anim_22.PostStateMachineEvent("hide_super");

        public void Indicator_anim_22_ShowSuper() =>
            _indicator_anim_22.PostStateMachineEvent("show_super");

        public void Indicator_anim_22_StaticSuper() =>
            _indicator_anim_22.PostStateMachineEvent("static_super");

        public void Indicator_anim_22_IntroSuper() =>
            _indicator_anim_22.PostStateMachineEvent("intro_super");

        public void Indicator_anim_22_SlowSuper() =>
            _indicator_anim_22.PostStateMachineEvent("slow_super");

        /// <summary>
        /// win_super ends indicator 22's block, matching the final wrapper of every full block
        /// above.
        /// </summary>
        public void Indicator_anim_22_WinSuper() =>
            _indicator_anim_22.PostStateMachineEvent("win_super");

        /// <summary>
        /// Indicator 23 has a single wrapper here, posting "default" to _indicator_anim_23; like
        /// the others, it needs that field assigned before it is called.
        /// </summary>
        public void Indicator_anim_23_Default() =>
            _indicator_anim_23.PostStateMachineEvent("default");
    }
}
