/*
 * Gives the map selection popup one public, parameterless wrapper per widget event: each method
 * passes a fixed string literal to PostStateMachineEvent on a single widget field and returns
 * nothing. The methods are grouped by field into regions, and each method name encodes both the
 * target field and the event, so Chips_fly_LondonFly drives _chips_fly with "london_fly". No
 * method reads or changes any other field, checks a condition or waits for a result. This part of
 * the class therefore holds no state of its own and enforces no call order. Any sequencing between
 * widgets, such as firing a sound alongside a chip or tooltip change, is left to whoever calls
 * these wrappers.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Shared;

namespace BRITEVEX.MyDearPuppyMap.UI.View.LucyCasino
{
    public partial class LucyCasinoMapSelectionPopup : PopupV3<bool>, IAnimationPlayerLogger, IMapSelectionPopup
    {
        #region _item_4
        /// <summary>
        /// _item_4 gets only two wrappers, "win" and "collecting"; unlike _item_0 and _item_5 it
        /// has no up, anim or dis events here.
        /// </summary>
        public void Item_4_Win()
        {
            _item_4.PostStateMachineEvent("win");
        }

        /// <summary>
        /// Same event string as Item_0_Collecting; the two differ only in the widget field that
        /// receives it.
        /// </summary>
        public void Item_4_Collecting()
        {
            _item_4.PostStateMachineEvent("collecting");
        }
        #endregion _item_4

        #region _item_0
        /// <summary>
        /// _item_0's events come in numbered pairs (up_0/up_1, anim_0/anim_1, dis_0/dis_1); the
        /// method's trailing digit becomes the string's suffix after an underscore, so Item_0_Up1
        /// sends "up_1".
        /// </summary>
        public void Item_0_Up0()
        {
            _item_0.PostStateMachineEvent("up_0");
        }

        public void Item_0_Up1()
        {
            _item_0.PostStateMachineEvent("up_1");
        }

        /// <summary>
        /// The anim pair follows the same digit mapping: Anim0 posts "anim_0" and Anim1 posts
        /// "anim_1".
        /// </summary>
        public void Item_0_Anim0()
        {
            _item_0.PostStateMachineEvent("anim_0");
        }

        public void Item_0_Anim1()
        {
            _item_0.PostStateMachineEvent("anim_1");
        }

        /// <summary>
        /// Dis0 and Dis1 close out the numbered pairs for _item_0; the literal is passed through
        /// unchanged, so renaming an event on the widget side means editing the matching string
        /// here.
        /// </summary>
        public void Item_0_Dis0()
        {
            _item_0.PostStateMachineEvent("dis_0");
        }

        public void Item_0_Dis1()
        {
            _item_0.PostStateMachineEvent("dis_1");
        }

        /// <summary>
        /// "win" is shared by _item_4, _item_0 and _item_5, but each wrapper targets only its own
        /// field, so showing a win on several items takes one call per item.
        /// </summary>
        public void Item_0_Win()
        {
            _item_0.PostStateMachineEvent("win");
        }

        /// <summary>
        /// _item_0 and _item_4 are the two items given a "collecting" wrapper; _item_5 has none.
        /// </summary>
        public void Item_0_Collecting()
        {
            _item_0.PostStateMachineEvent("collecting");
        }

        #endregion _item_0

        #region _item_5
        /// <summary>
        /// _item_5 has a plain "up" event with no digit, in addition to the numbered up_0 and up_1;
        /// _item_0 has no such undigited event.
        /// </summary>
        public void Item_5_Up()
        {
            _item_5.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Numbered pair for _item_5, mapped the same way as on _item_0: Up0 gives "up_0".
        /// </summary>
        public void Item_5_Up0()
        {
            _item_5.PostStateMachineEvent("up_0");
        }

        public void Item_5_Up1()
        {
            _item_5.PostStateMachineEvent("up_1");
        }

        /// <summary>
        /// The anim and dis pairs repeat _item_0's strings exactly, posted to the _item_5 field
        /// instead.
        /// </summary>
        public void Item_5_Anim0()
        {
            _item_5.PostStateMachineEvent("anim_0");
        }

        public void Item_5_Anim1()
        {
            _item_5.PostStateMachineEvent("anim_1");
        }

        public void Item_5_Dis0()
        {
            _item_5.PostStateMachineEvent("dis_0");
        }

        public void Item_5_Dis1()
        {
            _item_5.PostStateMachineEvent("dis_1");
        }

        /// <summary>
        /// Last _item_5 wrapper; no "collecting" event is offered for this item.
        /// </summary>
        public void Item_5_Win()
        {
            _item_5.PostStateMachineEvent("win");
        }

        #endregion _item_5

        #region _render_2
        /// <summary>
        /// Each render field (_render_2, _render_22, _render_21) has a "default" event plus a
        /// "show_" event whose number repeats the field's own number, so Render_21_Show21 sends
        /// "show_21".
        /// </summary>
        public void Render_2_Default()
        {
            _render_2.PostStateMachineEvent("default");
        }

        /// <summary>
        /// The whole field number stays one token in the event name: _render_22 uses "show_22",
        /// just as _render_2 uses "show_2".
        /// </summary>
        public void Render_2_Show2()
        {
            _render_2.PostStateMachineEvent("show_2");
        }

        #endregion _render_2

        #region _sound_select
        /// <summary>
        /// Every sound field here (_sound_select and _sound_item0 through _sound_item5) gets
        /// exactly the same two events, "default" and "play"; the wrappers differ only in the field
        /// they target.
        /// </summary>
        public void Sound_select_Default()
        {
            _sound_select.PostStateMachineEvent("default");
        }

        public void Sound_select_Play()
        {
            _sound_select.PostStateMachineEvent("play");
        }

        #endregion _sound_select

        #region _sound_item0
        /// <summary>
        /// _sound_item0 to _sound_item5 are six separate fields with one Default/Play pair each;
        /// there is no indexed overload, so choosing a sound by number at runtime means mapping the
        /// number to one of these methods in the calling code.
        /// </summary>
        public void Sound_item0_Default()
        {
            _sound_item0.PostStateMachineEvent("default");
        }

        public void Sound_item0_Play()
        {
            _sound_item0.PostStateMachineEvent("play");
        }

        #endregion _sound_item0

        #region _sound_item1
        public void Sound_item1_Default()
        {
            _sound_item1.PostStateMachineEvent("default");
        }

        public void Sound_item1_Play()
        {
            _sound_item1.PostStateMachineEvent("play");
        }

        #endregion _sound_item1

        #region _sound_item2
        public void Sound_item2_Default()
        {
            _sound_item2.PostStateMachineEvent("default");
        }

        public void Sound_item2_Play()
        {
            _sound_item2.PostStateMachineEvent("play");
        }

        #endregion _sound_item2

        #region _sound_item3
        public void Sound_item3_Default()
        {
            _sound_item3.PostStateMachineEvent("default");
        }

        public void Sound_item3_Play()
        {
            _sound_item3.PostStateMachineEvent("play");
        }

        #endregion _sound_item3

        #region _sound_item4
        public void Sound_item4_Default()
        {
            _sound_item4.PostStateMachineEvent("default");
        }

        public void Sound_item4_Play()
        {
            _sound_item4.PostStateMachineEvent("play");
        }

        #endregion _sound_item4

        #region _sound_item5
        public void Sound_item5_Default()
        {
            _sound_item5.PostStateMachineEvent("default");
        }

        public void Sound_item5_Play()
        {
            _sound_item5.PostStateMachineEvent("play");
        }

        #endregion _sound_item5

        #region _shadow
        /// <summary>
        /// _shadow has three events; unlike the render fields, show and hide are separate strings,
        /// "show_shadow" and "hide_shadow".
        /// </summary>
        public void Shadow_Default()
        {
            _shadow.PostStateMachineEvent("default");
        }

        public void Shadow_ShowShadow()
        {
            _shadow.PostStateMachineEvent("show_shadow");
        }

        public void Shadow_HideShadow()
        {
            _shadow.PostStateMachineEvent("hide_shadow");
        }

        #endregion _shadow

        #region _chips_static_1
        /// <summary>
        /// Each _chips_static_N field, for N from 1 to 5, gets the same eleven wrappers: "default",
        /// five location events and five matching "_landing" events. Two-word locations are written
        /// with an underscore, so MonteCarlo becomes "monte_carlo".
        /// </summary>
        public void Chips_static_1_Default()
        {
            _chips_static_1.PostStateMachineEvent("default");
        }

        /// <summary>
        /// Plain location events take the lowercase location name alone; the landing counterpart
        /// further down adds the "_landing" suffix.
        /// </summary>
        public void Chips_static_1_Macau()
        {
            _chips_static_1.PostStateMachineEvent("macau");
        }

        public void Chips_static_1_London()
        {
            _chips_static_1.PostStateMachineEvent("london");
        }

        public void Chips_static_1_Joburg()
        {
            _chips_static_1.PostStateMachineEvent("joburg");
        }

        public void Chips_static_1_Sydney()
        {
            _chips_static_1.PostStateMachineEvent("sydney");
        }

        public void Chips_static_1_MonteCarlo()
        {
            _chips_static_1.PostStateMachineEvent("monte_carlo");
        }

        /// <summary>
        /// Landing events append "_landing" to the location string, so
        /// Chips_static_1_MonteCarloLanding sends "monte_carlo_landing".
        /// </summary>
        public void Chips_static_1_MacauLanding()
        {
            _chips_static_1.PostStateMachineEvent("macau_landing");
        }

        public void Chips_static_1_LondonLanding()
        {
            _chips_static_1.PostStateMachineEvent("london_landing");
        }

        public void Chips_static_1_JoburgLanding()
        {
            _chips_static_1.PostStateMachineEvent("joburg_landing");
        }

        public void Chips_static_1_SydneyLanding()
        {
            _chips_static_1.PostStateMachineEvent("sydney_landing");
        }

        public void Chips_static_1_MonteCarloLanding()
        {
            _chips_static_1.PostStateMachineEvent("monte_carlo_landing");
        }

        #endregion _chips_static_1

        #region _chips_static_2
        /// <summary>
        /// Same eleven events as _chips_static_1, posted to _chips_static_2. Adding a location
        /// means adding a wrapper in each of the five static chip regions and in _chips_fly to keep
        /// them in step.
        /// </summary>
        public void Chips_static_2_Default()
        {
            _chips_static_2.PostStateMachineEvent("default");
        }

        public void Chips_static_2_Macau()
        {
            _chips_static_2.PostStateMachineEvent("macau");
        }

        public void Chips_static_2_London()
        {
            _chips_static_2.PostStateMachineEvent("london");
        }

        public void Chips_static_2_Joburg()
        {
            _chips_static_2.PostStateMachineEvent("joburg");
        }

        public void Chips_static_2_Sydney()
        {
            _chips_static_2.PostStateMachineEvent("sydney");
        }

        public void Chips_static_2_MonteCarlo()
        {
            _chips_static_2.PostStateMachineEvent("monte_carlo");
        }

        public void Chips_static_2_MacauLanding()
        {
            _chips_static_2.PostStateMachineEvent("macau_landing");
        }

        public void Chips_static_2_LondonLanding()
        {
            _chips_static_2.PostStateMachineEvent("london_landing");
        }

        public void Chips_static_2_JoburgLanding()
        {
            _chips_static_2.PostStateMachineEvent("joburg_landing");
        }

        public void Chips_static_2_SydneyLanding()
        {
            _chips_static_2.PostStateMachineEvent("sydney_landing");
        }

        public void Chips_static_2_MonteCarloLanding()
        {
            _chips_static_2.PostStateMachineEvent("monte_carlo_landing");
        }

        #endregion _chips_static_2

        #region _chips_static_3
        /// <summary>
        /// Identical event set, aimed at _chips_static_3.
        /// </summary>
        public void Chips_static_3_Default()
        {
            _chips_static_3.PostStateMachineEvent("default");
        }

        public void Chips_static_3_Macau()
        {
            _chips_static_3.PostStateMachineEvent("macau");
        }

        public void Chips_static_3_London()
        {
            _chips_static_3.PostStateMachineEvent("london");
        }

        public void Chips_static_3_Joburg()
        {
            _chips_static_3.PostStateMachineEvent("joburg");
        }

        public void Chips_static_3_Sydney()
        {
            _chips_static_3.PostStateMachineEvent("sydney");
        }

        public void Chips_static_3_MonteCarlo()
        {
            _chips_static_3.PostStateMachineEvent("monte_carlo");
        }

        public void Chips_static_3_MacauLanding()
        {
            _chips_static_3.PostStateMachineEvent("macau_landing");
        }

        public void Chips_static_3_LondonLanding()
        {
            _chips_static_3.PostStateMachineEvent("london_landing");
        }

        public void Chips_static_3_JoburgLanding()
        {
            _chips_static_3.PostStateMachineEvent("joburg_landing");
        }

        public void Chips_static_3_SydneyLanding()
        {
            _chips_static_3.PostStateMachineEvent("sydney_landing");
        }

        public void Chips_static_3_MonteCarloLanding()
        {
            _chips_static_3.PostStateMachineEvent("monte_carlo_landing");
        }

        #endregion _chips_static_3

        #region _chips_static_4
        /// <summary>
        /// Identical event set, aimed at _chips_static_4.
        /// </summary>
        public void Chips_static_4_Default()
        {
            _chips_static_4.PostStateMachineEvent("default");
        }

        public void Chips_static_4_Macau()
        {
            _chips_static_4.PostStateMachineEvent("macau");
        }

        public void Chips_static_4_London()
        {
            _chips_static_4.PostStateMachineEvent("london");
        }

        public void Chips_static_4_Joburg()
        {
            _chips_static_4.PostStateMachineEvent("joburg");
        }

        public void Chips_static_4_Sydney()
        {
            _chips_static_4.PostStateMachineEvent("sydney");
        }

        public void Chips_static_4_MonteCarlo()
        {
            _chips_static_4.PostStateMachineEvent("monte_carlo");
        }

        public void Chips_static_4_MacauLanding()
        {
            _chips_static_4.PostStateMachineEvent("macau_landing");
        }

        public void Chips_static_4_LondonLanding()
        {
            _chips_static_4.PostStateMachineEvent("london_landing");
        }

        public void Chips_static_4_JoburgLanding()
        {
            _chips_static_4.PostStateMachineEvent("joburg_landing");
        }

        public void Chips_static_4_SydneyLanding()
        {
            _chips_static_4.PostStateMachineEvent("sydney_landing");
        }

        public void Chips_static_4_MonteCarloLanding()
        {
            _chips_static_4.PostStateMachineEvent("monte_carlo_landing");
        }

        #endregion _chips_static_4

        #region _chips_static_5
        /// <summary>
        /// Identical event set, aimed at _chips_static_5, the last static chip field.
        /// </summary>
        public void Chips_static_5_Default()
        {
            _chips_static_5.PostStateMachineEvent("default");
        }

        public void Chips_static_5_Macau()
        {
            _chips_static_5.PostStateMachineEvent("macau");
        }

        public void Chips_static_5_London()
        {
            _chips_static_5.PostStateMachineEvent("london");
        }

        public void Chips_static_5_Joburg()
        {
            _chips_static_5.PostStateMachineEvent("joburg");
        }

        public void Chips_static_5_Sydney()
        {
            _chips_static_5.PostStateMachineEvent("sydney");
        }

        public void Chips_static_5_MonteCarlo()
        {
            _chips_static_5.PostStateMachineEvent("monte_carlo");
        }

        public void Chips_static_5_MacauLanding()
        {
            _chips_static_5.PostStateMachineEvent("macau_landing");
        }

        public void Chips_static_5_LondonLanding()
        {
            _chips_static_5.PostStateMachineEvent("london_landing");
        }

        public void Chips_static_5_JoburgLanding()
        {
            _chips_static_5.PostStateMachineEvent("joburg_landing");
        }

        public void Chips_static_5_SydneyLanding()
        {
            _chips_static_5.PostStateMachineEvent("sydney_landing");
        }

        public void Chips_static_5_MonteCarloLanding()
        {
            _chips_static_5.PostStateMachineEvent("monte_carlo_landing");
        }

        #endregion _chips_static_5

        #region _chips_fly
        /// <summary>
        /// _chips_fly covers the same five locations as the static chips, but with a "_fly" suffix
        /// and no landing variants, giving six wrappers in all including "default".
        /// </summary>
        public void Chips_fly_Default()
        {
            _chips_fly.PostStateMachineEvent("default");
        }

        /// <summary>
        /// Location plus "_fly": MacauFly sends "macau_fly".
        /// </summary>
        public void Chips_fly_MacauFly()
        {
            _chips_fly.PostStateMachineEvent("macau_fly");
        }

        public void Chips_fly_LondonFly()
        {
            _chips_fly.PostStateMachineEvent("london_fly");
        }

        public void Chips_fly_JoburgFly()
        {
            _chips_fly.PostStateMachineEvent("joburg_fly");
        }

        public void Chips_fly_SydneyFly()
        {
            _chips_fly.PostStateMachineEvent("sydney_fly");
        }

        /// <summary>
        /// The two-word location keeps its underscore before the suffix, giving "monte_carlo_fly".
        /// </summary>
        public void Chips_fly_MonteCarloFly()
        {
            _chips_fly.PostStateMachineEvent("monte_carlo_fly");
        }

        #endregion _chips_fly

        #region _render_22
        public void Render_22_Default()
        {
            _render_22.PostStateMachineEvent("default");
        }

        public void Render_22_Show22()
        {
            _render_22.PostStateMachineEvent("show_22");
        }

        #endregion _render_22

        #region _render_21
        public void Render_21_Default()
        {
            _render_21.PostStateMachineEvent("default");
        }

        public void Render_21_Show21()
        {
            _render_21.PostStateMachineEvent("show_21");
        }

        #endregion _render_21

        #region _userItem
        /// <summary>
        /// _userItem has "default" plus five actions (static, jump, win, show, hide), each in a
        /// right and a left form. The side becomes a "_right" or "_left" suffix on the action,
        /// giving eleven wrappers.
        /// </summary>
        public void UserItem_Default()
        {
            _userItem.PostStateMachineEvent("default");
        }

        /// <summary>
        /// Right-side actions, in the order static, jump, win, show, hide.
        /// </summary>
        public void UserItem_StaticRight()
        {
            _userItem.PostStateMachineEvent("static_right");
        }

        public void UserItem_JumpRight()
        {
            _userItem.PostStateMachineEvent("jump_right");
        }

        public void UserItem_WinRight()
        {
            _userItem.PostStateMachineEvent("win_right");
        }

        public void UserItem_ShowRight()
        {
            _userItem.PostStateMachineEvent("show_right");
        }

        public void UserItem_HideRight()
        {
            _userItem.PostStateMachineEvent("hide_right");
        }

        /// <summary>
        /// Left-side actions mirror the right-side list with "_left" in place of "_right", so
        /// UserItem_JumpLeft sends "jump_left".
        /// </summary>
        public void UserItem_StaticLeft()
        {
            _userItem.PostStateMachineEvent("static_left");
        }

        public void UserItem_JumpLeft()
        {
            _userItem.PostStateMachineEvent("jump_left");
        }

        public void UserItem_WinLeft()
        {
            _userItem.PostStateMachineEvent("win_left");
        }

        public void UserItem_ShowLeft()
        {
            _userItem.PostStateMachineEvent("show_left");
        }

        public void UserItem_HideLeft()
        {
            _userItem.PostStateMachineEvent("hide_left");
        }

        #endregion _userItem

        #region _tooltips
        /// <summary>
        /// _tooltips, _tooltip_jackPot and _confirmation share the four events "default", "show",
        /// "static" and "hide"; only the target field differs.
        /// </summary>
        public void Tooltips_Default()
        {
            _tooltips.PostStateMachineEvent("default");
        }

        /// <summary>
        /// Show, static and hide are separate events, and none of these wrappers posts a follow-up
        /// event, so a caller that wants the "static" event after "show" must post Tooltips_Static
        /// itself.
        /// </summary>
        public void Tooltips_Show()
        {
            _tooltips.PostStateMachineEvent("show");
        }

        public void Tooltips_Static()
        {
            _tooltips.PostStateMachineEvent("static");
        }

        public void Tooltips_Hide()
        {
            _tooltips.PostStateMachineEvent("hide");
        }


        /// <summary>
        /// _btn_touch sits in the _tooltips region but is a separate field, with only "up" and
        /// "down" events.
        /// </summary>
        public void Btn_touch_Up()
        {
            _btn_touch.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Down pairs with Up on the same field; _btn_yes and _btn_no further down get only "up".
        /// </summary>
        public void Btn_touch_Down()
        {
            _btn_touch.PostStateMachineEvent("down");
        }

        #endregion _tooltips

        #region _tooltip_jackPot
        /// <summary>
        /// Same four-event set as _tooltips, aimed at _tooltip_jackPot.
        /// </summary>
        public void Tooltip_jackPot_Default()
        {
            _tooltip_jackPot.PostStateMachineEvent("default");
        }

        public void Tooltip_jackPot_Show()
        {
            _tooltip_jackPot.PostStateMachineEvent("show");
        }

        public void Tooltip_jackPot_Static()
        {
            _tooltip_jackPot.PostStateMachineEvent("static");
        }

        public void Tooltip_jackPot_Hide()
        {
            _tooltip_jackPot.PostStateMachineEvent("hide");
        }


        /// <summary>
        /// _btn_jpTouch mirrors _btn_touch with the same "up"/"down" pair, on its own field.
        /// </summary>
        public void Btn_jpTouch_Up()
        {
            _btn_jpTouch.PostStateMachineEvent("up");
        }

        public void Btn_jpTouch_Down()
        {
            _btn_jpTouch.PostStateMachineEvent("down");
        }

        #endregion _tooltip_jackPot

        #region _confirmation
        /// <summary>
        /// _confirmation uses the same four-event set as the two tooltip fields.
        /// </summary>
        public void Confirmation_Default()
        {
            _confirmation.PostStateMachineEvent("default");
        }

        public void Confirmation_Show()
        {
            _confirmation.PostStateMachineEvent("show");
        }

        public void Confirmation_Static()
        {
            _confirmation.PostStateMachineEvent("static");
        }

        public void Confirmation_Hide()
        {
            _confirmation.PostStateMachineEvent("hide");
        }

        #endregion _confirmation

        #region _parts
        /// <summary>
        /// _parts has two events only, "default" and "active".
        /// </summary>
        public void Parts_Default()
        {
            _parts.PostStateMachineEvent("default");
        }

        public void Parts_Active()
        {
            _parts.PostStateMachineEvent("active");
        }

        #endregion _parts

        #region _process_icons
        /// <summary>
        /// _process_icons takes "default" or one of six item events, item_0 to item_5, the same 0
        /// to 5 range used by the sound item fields. Method ItemN maps to "item_N", so
        /// Process_icons_Item3 sends "item_3".
        /// </summary>
        public void Process_icons_Default()
        {
            _process_icons.PostStateMachineEvent("default");
        }

        public void Process_icons_Item0()
        {
            _process_icons.PostStateMachineEvent("item_0");
        }

        public void Process_icons_Item1()
        {
            _process_icons.PostStateMachineEvent("item_1");
        }

        public void Process_icons_Item2()
        {
            _process_icons.PostStateMachineEvent("item_2");
        }

        public void Process_icons_Item3()
        {
            _process_icons.PostStateMachineEvent("item_3");
        }

        public void Process_icons_Item4()
        {
            _process_icons.PostStateMachineEvent("item_4");
        }

        /// <summary>
        /// Highest index is 5; no wrapper exists for a seventh item.
        /// </summary>
        public void Process_icons_Item5()
        {
            _process_icons.PostStateMachineEvent("item_5");
        }

        #endregion _process_icons

        #region _btn_yes
        /// <summary>
        /// _btn_yes gets only "up", with no "down" or "default" wrapper.
        /// </summary>
        public void Btn_yes_Up()
        {
            _btn_yes.PostStateMachineEvent("up");
        }

        #endregion _btn_yes

        #region _btn_no
        /// <summary>
        /// _btn_no mirrors _btn_yes with a single "up" event.
        /// </summary>
        public void Btn_no_Up()
        {
            _btn_no.PostStateMachineEvent("up");
        }

        #endregion _btn_no

    }
}
