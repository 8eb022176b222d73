/*
 * Exposes one public method per pair of a view field and a named state, and each method posts a
 * single fixed string event to that field through PostStateMachineEvent. The events used are
 * "default", "win", "dim", "show", "static" and "anim". Plain item fields such as _item9 take some
 * of default, win and dim. The house_obj fields take default and show, and the numbered
 * item_Nevent fields take static and anim. No method reads or writes any other state, checks a
 * result, returns a value or calls another method here, so every call stands alone and the caller
 * alone decides which events are posted and in what order.
 */
using Monosyne.Ext;

using BRITEVEX.ProgressMap.UI;

namespace BRITEVEX.Wolf3Map.UI
{
    public partial class Wolf3MapSelectionPopup : MapSelectionPopupBase, IClanPresenter
    {
        /// <summary>
        /// Of the methods shown, this is the only one that targets _item94, and it posts "dim". No
        /// other event for that field is posted by these methods, so undoing the dim has to happen
        /// through some other call.
        /// </summary>
        public void Item94_Dim()
        {
            this._item94.PostStateMachineEvent("dim");
        }
        /// <summary>
        /// _item95 gets one method per event name. The string literal is the only link between the
        /// method and the target's state, so changing its spelling changes which event is posted.
        /// </summary>
        public void Item95_Default()
        {
            this._item95.PostStateMachineEvent("default");
        }
        /// <summary>
        /// Posting "win" does not first post "default" or touch any other field. If the target must
        /// pass through another state first, the caller has to post that event beforehand.
        /// </summary>
        public void Item95_Win()
        {
            this._item95.PostStateMachineEvent("win");
        }
        /// <summary>
        /// "dim" is posted on its own, with no check of the current state. Calling this on an
        /// already dimmed item simply posts the same event again.
        /// </summary>
        public void Item95_Dim()
        {
            this._item95.PostStateMachineEvent("dim");
        }
        /// <summary>
        /// _item96 has no Win method, so the methods shown can switch it only between "default" and
        /// "dim".
        /// </summary>
        public void Item96_Default()
        {
            this._item96.PostStateMachineEvent("default");
        }
        /// <summary>
        /// Mirrors Item96_Default with the "dim" event. The two methods share no flag, so nothing
        /// here records which of them was called last.
        /// </summary>
        public void Item96_Dim()
        {
            this._item96.PostStateMachineEvent("dim");
        }
        /// <summary>
        /// _item97, _item98 and _item99 repeat the three-method pattern of _item95. Each method is
        /// a single call with no guard, so duplicate calls post duplicate events.
        /// </summary>
        public void Item97_Default()
        {
            this._item97.PostStateMachineEvent("default");
        }
        /// <summary>
        /// Same "win" posting as Item95_Win, aimed at _item97 only. Neighbouring items keep
        /// whatever state they were last sent.
        /// </summary>
        public void Item97_Win()
        {
            this._item97.PostStateMachineEvent("win");
        }
        public void Item97_Dim()
        {
            this._item97.PostStateMachineEvent("dim");
        }
        /// <summary>
        /// _item98 follows the default, win and dim pattern. For example, calling Item98_Win and
        /// then Item98_Dim posts "win" and then "dim" to the same field, in that order.
        /// </summary>
        public void Item98_Default()
        {
            this._item98.PostStateMachineEvent("default");
        }
        public void Item98_Win()
        {
            this._item98.PostStateMachineEvent("win");
        }
        public void Item98_Dim()
        {
            this._item98.PostStateMachineEvent("dim");
        }
        /// <summary>
        /// _item99 is the last of the plain three-state items before the _item4 group.
        /// </summary>
        public void Item99_Default()
        {
            this._item99.PostStateMachineEvent("default");
        }
        public void Item99_Win()
        {
            this._item99.PostStateMachineEvent("win");
        }
        public void Item99_Dim()
        {
            this._item99.PostStateMachineEvent("dim");
        }
        /// <summary>
        /// _item4 begins a larger group. Besides its own default, win and dim methods, it has a
        /// house_obj field and eight numbered item_Nevent fields, each driven by its own methods.
        /// Because none of these methods forwards to another, changing _item4 leaves its house and
        /// event fields as they were.
        /// </summary>
        public void Item4_Default()
        {
            this._item4.PostStateMachineEvent("default");
        }
        /// <summary>
        /// Marking _item4 with "win" does not show its house or animate its events. Those need
        /// Item4house_obj_Show and the Anim methods as separate calls.
        /// </summary>
        public void Item4_Win()
        {
            this._item4.PostStateMachineEvent("win");
        }
        public void Item4_Dim()
        {
            this._item4.PostStateMachineEvent("dim");
        }
        /// <summary>
        /// The house object uses "default" and "show" rather than the win and dim names of the item
        /// itself. Item4_Default does not call this, so resetting the item and resetting its house
        /// are two calls.
        /// </summary>
        public void Item4house_obj_Default()
        {
            this._item4house_obj.PostStateMachineEvent("default");
        }
        /// <summary>
        /// Posts "show" to the house only. The parent _item4 and the numbered event fields are
        /// unaffected.
        /// </summary>
        public void Item4house_obj_Show()
        {
            this._item4house_obj.PostStateMachineEvent("show");
        }
        /// <summary>
        /// The numbered event fields are listed from 8 down to 1, and each takes "static" or
        /// "anim". The listing order has no effect on behaviour, since no method calls another.
        /// </summary>
        public void Item4item_8event_Static()
        {
            this._item4item_8event.PostStateMachineEvent("static");
        }
        /// <summary>
        /// Posting "anim" to one numbered field leaves the other seven unchanged. To animate all
        /// eight, a caller makes eight separate calls, Item4item_8event_Anim through
        /// Item4item_1event_Anim.
        /// </summary>
        public void Item4item_8event_Anim()
        {
            this._item4item_8event.PostStateMachineEvent("anim");
        }
        public void Item4item_7event_Static()
        {
            this._item4item_7event.PostStateMachineEvent("static");
        }
        public void Item4item_7event_Anim()
        {
            this._item4item_7event.PostStateMachineEvent("anim");
        }
        /// <summary>
        /// Each Static and Anim pair targets one field only. Here _item4item_6event is switched
        /// without reference to events 5 or 7.
        /// </summary>
        public void Item4item_6event_Static()
        {
            this._item4item_6event.PostStateMachineEvent("static");
        }
        public void Item4item_6event_Anim()
        {
            this._item4item_6event.PostStateMachineEvent("anim");
        }
        public void Item4item_5event_Static()
        {
            this._item4item_5event.PostStateMachineEvent("static");
        }
        public void Item4item_5event_Anim()
        {
            this._item4item_5event.PostStateMachineEvent("anim");
        }
        /// <summary>
        /// _item4item_4event follows the same static and anim pair. The number in the name selects
        /// the field and is not used as a value anywhere in this code.
        /// </summary>
        public void Item4item_4event_Static()
        {
            this._item4item_4event.PostStateMachineEvent("static");
        }
        public void Item4item_4event_Anim()
        {
            this._item4item_4event.PostStateMachineEvent("anim");
        }
        public void Item4item_3event_Static()
        {
            this._item4item_3event.PostStateMachineEvent("static");
        }
        public void Item4item_3event_Anim()
        {
            this._item4item_3event.PostStateMachineEvent("anim");
        }
        public void Item4item_2event_Static()
        {
            this._item4item_2event.PostStateMachineEvent("static");
        }
        public void Item4item_2event_Anim()
        {
            this._item4item_2event.PostStateMachineEvent("anim");
        }
        /// <summary>
        /// _item4item_1event is the last numbered event field for _item4. Like the others, its two
        /// methods post opposite events and keep no record of which came last.
        /// </summary>
        public void Item4item_1event_Static()
        {
            this._item4item_1event.PostStateMachineEvent("static");
        }
        public void Item4item_1event_Anim()
        {
            this._item4item_1event.PostStateMachineEvent("anim");
        }
        /// <summary>
        /// _item59 has the full default, win and dim set. Unlike _item4, no house_obj or numbered
        /// event methods are shown for it.
        /// </summary>
        public void Item59_Default()
        {
            this._item59.PostStateMachineEvent("default");
        }
        public void Item59_Win()
        {
            this._item59.PostStateMachineEvent("win");
        }
        public void Item59_Dim()
        {
            this._item59.PostStateMachineEvent("dim");
        }
        /// <summary>
        /// _item2, _item15, _item20, _item28, _item33, _item38, _item42, _item46, _item51 and
        /// _item60 each get only Default and Dim. They post the same two strings as the three-state
        /// items above.
        /// </summary>
        public void Item2_Default()
        {
            this._item2.PostStateMachineEvent("default");
        }
        /// <summary>
        /// Without a Win method, a dimmed _item2 can be returned only with Item2_Default among the
        /// methods shown.
        /// </summary>
        public void Item2_Dim()
        {
            this._item2.PostStateMachineEvent("dim");
        }
        /// <summary>
        /// _item15 repeats the two-state pattern. Calling Default and Dim in quick succession posts
        /// both events, and the outcome depends on how the target handles them in that order.
        /// </summary>
        public void Item15_Default()
        {
            this._item15.PostStateMachineEvent("default");
        }
        public void Item15_Dim()
        {
            this._item15.PostStateMachineEvent("dim");
        }
        public void Item20_Default()
        {
            this._item20.PostStateMachineEvent("default");
        }
        public void Item20_Dim()
        {
            this._item20.PostStateMachineEvent("dim");
        }
        /// <summary>
        /// _item28 takes the same pair of events as _item2. The strings must stay identical to
        /// those used elsewhere if the targets share one set of state names.
        /// </summary>
        public void Item28_Default()
        {
            this._item28.PostStateMachineEvent("default");
        }
        public void Item28_Dim()
        {
            this._item28.PostStateMachineEvent("dim");
        }
        public void Item33_Default()
        {
            this._item33.PostStateMachineEvent("default");
        }
        public void Item33_Dim()
        {
            this._item33.PostStateMachineEvent("dim");
        }
        /// <summary>
        /// _item38 follows the two-state pattern with no extra checks.
        /// </summary>
        public void Item38_Default()
        {
            this._item38.PostStateMachineEvent("default");
        }
        public void Item38_Dim()
        {
            this._item38.PostStateMachineEvent("dim");
        }
        public void Item42_Default()
        {
            this._item42.PostStateMachineEvent("default");
        }
        public void Item42_Dim()
        {
            this._item42.PostStateMachineEvent("dim");
        }
        /// <summary>
        /// _item46 is driven the same way. No method here touches more than one field, so items in
        /// this group can be set independently.
        /// </summary>
        public void Item46_Default()
        {
            this._item46.PostStateMachineEvent("default");
        }
        public void Item46_Dim()
        {
            this._item46.PostStateMachineEvent("dim");
        }
        public void Item51_Default()
        {
            this._item51.PostStateMachineEvent("default");
        }
        public void Item51_Dim()
        {
            this._item51.PostStateMachineEvent("dim");
        }
        /// <summary>
        /// _item60 closes the two-state group. The next method starts a group with house and event
        /// fields again.
        /// </summary>
        public void Item60_Default()
        {
            this._item60.PostStateMachineEvent("default");
        }
        public void Item60_Dim()
        {
            this._item60.PostStateMachineEvent("dim");
        }
        /// <summary>
        /// _item9 repeats the layout of _item4: three item methods, a house_obj pair, and sixteen
        /// static and anim methods for item_8event down to item_1event.
        /// </summary>
        public void Item9_Default()
        {
            this._item9.PostStateMachineEvent("default");
        }
        /// <summary>
        /// "win" goes to _item9 alone. As with _item4, the house and numbered events must be driven
        /// by their own methods if they should change too.
        /// </summary>
        public void Item9_Win()
        {
            this._item9.PostStateMachineEvent("win");
        }
        public void Item9_Dim()
        {
            this._item9.PostStateMachineEvent("dim");
        }
        /// <summary>
        /// Resets the house object of _item9 with "default". Pair it with Item9_Default when the
        /// item and its house should be reset together.
        /// </summary>
        public void Item9house_obj_Default()
        {
            this._item9house_obj.PostStateMachineEvent("default");
        }
        /// <summary>
        /// "show" is the only non-default event the house objects receive from these methods.
        /// </summary>
        public void Item9house_obj_Show()
        {
            this._item9house_obj.PostStateMachineEvent("show");
        }
        /// <summary>
        /// _item9's numbered event fields start here at 8 and run down to 1, each with a Static
        /// method followed by an Anim method.
        /// </summary>
        public void Item9item_8event_Static()
        {
            this._item9item_8event.PostStateMachineEvent("static");
        }
        public void Item9item_8event_Anim()
        {
            this._item9item_8event.PostStateMachineEvent("anim");
        }
        public void Item9item_7event_Static()
        {
            this._item9item_7event.PostStateMachineEvent("static");
        }
        public void Item9item_7event_Anim()
        {
            this._item9item_7event.PostStateMachineEvent("anim");
        }
        public void Item9item_6event_Static()
        {
            this._item9item_6event.PostStateMachineEvent("static");
        }
        public void Item9item_6event_Anim()
        {
            this._item9item_6event.PostStateMachineEvent("anim");
        }
        public void Item9item_5event_Static()
        {
            this._item9item_5event.PostStateMachineEvent("static");
        }
        public void Item9item_5event_Anim()
        {
            this._item9item_5event.PostStateMachineEvent("anim");
        }
        /// <summary>
        /// _item9item_4event, like every numbered field, can be sent "static" again while already
        /// static, because nothing here checks its current state first.
        /// </summary>
        public void Item9item_4event_Static()
        {
            this._item9item_4event.PostStateMachineEvent("static");
        }
        public void Item9item_4event_Anim()
        {
            this._item9item_4event.PostStateMachineEvent("anim");
        }
        public void Item9item_3event_Static()
        {
            this._item9item_3event.PostStateMachineEvent("static");
        }
        public void Item9item_3event_Anim()
        {
            this._item9item_3event.PostStateMachineEvent("anim");
        }
        public void Item9item_2event_Static()
        {
            this._item9item_2event.PostStateMachineEvent("static");
        }
        public void Item9item_2event_Anim()
        {
            this._item9item_2event.PostStateMachineEvent("anim");
        }
        /// <summary>
        /// The last numbered event of _item9. Calling Static on all eight leaves every one of them
        /// in the posted "static" event, one call per field.
        /// </summary>
        public void Item9item_1event_Static()
        {
            this._item9item_1event.PostStateMachineEvent("static");
        }
        public void Item9item_1event_Anim()
        {
            this._item9item_1event.PostStateMachineEvent("anim");
        }
        /// <summary>
        /// _item12 follows the _item4 layout exactly: item events, house events, then eight static
        /// and anim pairs.
        /// </summary>
        public void Item12_Default()
        {
            this._item12.PostStateMachineEvent("default");
        }
        public void Item12_Win()
        {
            this._item12.PostStateMachineEvent("win");
        }
        public void Item12_Dim()
        {
            this._item12.PostStateMachineEvent("dim");
        }
        /// <summary>
        /// The house object of _item12 is reset with "default", independent of the item itself.
        /// </summary>
        public void Item12house_obj_Default()
        {
            this._item12house_obj.PostStateMachineEvent("default");
        }
        public void Item12house_obj_Show()
        {
            this._item12house_obj.PostStateMachineEvent("show");
        }
        /// <summary>
        /// _item12's numbered event fields, 8 down to 1, each with a static and an anim method.
        /// </summary>
        public void Item12item_8event_Static()
        {
            this._item12item_8event.PostStateMachineEvent("static");
        }
        public void Item12item_8event_Anim()
        {
            this._item12item_8event.PostStateMachineEvent("anim");
        }
        public void Item12item_7event_Static()
        {
            this._item12item_7event.PostStateMachineEvent("static");
        }
        public void Item12item_7event_Anim()
        {
            this._item12item_7event.PostStateMachineEvent("anim");
        }
        public void Item12item_6event_Static()
        {
            this._item12item_6event.PostStateMachineEvent("static");
        }
        public void Item12item_6event_Anim()
        {
            this._item12item_6event.PostStateMachineEvent("anim");
        }
        public void Item12item_5event_Static()
        {
            this._item12item_5event.PostStateMachineEvent("static");
        }
        public void Item12item_5event_Anim()
        {
            this._item12item_5event.PostStateMachineEvent("anim");
        }
        public void Item12item_4event_Static()
        {
            this._item12item_4event.PostStateMachineEvent("static");
        }
        public void Item12item_4event_Anim()
        {
            this._item12item_4event.PostStateMachineEvent("anim");
        }
        public void Item12item_3event_Static()
        {
            this._item12item_3event.PostStateMachineEvent("static");
        }
        public void Item12item_3event_Anim()
        {
            this._item12item_3event.PostStateMachineEvent("anim");
        }
        public void Item12item_2event_Static()
        {
            this._item12item_2event.PostStateMachineEvent("static");
        }
        public void Item12item_2event_Anim()
        {
            this._item12item_2event.PostStateMachineEvent("anim");
        }
        public void Item12item_1event_Static()
        {
            this._item12item_1event.PostStateMachineEvent("static");
        }
        public void Item12item_1event_Anim()
        {
            this._item12item_1event.PostStateMachineEvent("anim");
        }
        /// <summary>
        /// _item18 uses the same layout. A caller restoring it fully would post "default" to the
        /// item, "default" to the house and "static" to each numbered event, which is ten calls in
        /// total.
        /// </summary>
        public void Item18_Default()
        {
            this._item18.PostStateMachineEvent("default");
        }
        public void Item18_Win()
        {
            this._item18.PostStateMachineEvent("win");
        }
        public void Item18_Dim()
        {
            this._item18.PostStateMachineEvent("dim");
        }
        public void Item18house_obj_Default()
        {
            this._item18house_obj.PostStateMachineEvent("default");
        }
        /// <summary>
        /// Shows the house of _item18 without changing the item or its events.
        /// </summary>
        public void Item18house_obj_Show()
        {
            this._item18house_obj.PostStateMachineEvent("show");
        }
        /// <summary>
        /// _item18's numbered event fields begin here, in the same descending order as the earlier
        /// groups.
        /// </summary>
        public void Item18item_8event_Static()
        {
            this._item18item_8event.PostStateMachineEvent("static");
        }
        public void Item18item_8event_Anim()
        {
            this._item18item_8event.PostStateMachineEvent("anim");
        }
        public void Item18item_7event_Static()
        {
            this._item18item_7event.PostStateMachineEvent("static");
        }
        public void Item18item_7event_Anim()
        {
            this._item18item_7event.PostStateMachineEvent("anim");
        }
        public void Item18item_6event_Static()
        {
            this._item18item_6event.PostStateMachineEvent("static");
        }
        public void Item18item_6event_Anim()
        {
            this._item18item_6event.PostStateMachineEvent("anim");
        }
        public void Item18item_5event_Static()
        {
            this._item18item_5event.PostStateMachineEvent("static");
        }
        public void Item18item_5event_Anim()
        {
            this._item18item_5event.PostStateMachineEvent("anim");
        }
        public void Item18item_4event_Static()
        {
            this._item18item_4event.PostStateMachineEvent("static");
        }
        public void Item18item_4event_Anim()
        {
            this._item18item_4event.PostStateMachineEvent("anim");
        }
        public void Item18item_3event_Static()
        {
            this._item18item_3event.PostStateMachineEvent("static");
        }
        public void Item18item_3event_Anim()
        {
            this._item18item_3event.PostStateMachineEvent("anim");
        }
        public void Item18item_2event_Static()
        {
            this._item18item_2event.PostStateMachineEvent("static");
        }
        public void Item18item_2event_Anim()
        {
            this._item18item_2event.PostStateMachineEvent("anim");
        }
        public void Item18item_1event_Static()
        {
            this._item18item_1event.PostStateMachineEvent("static");
        }
        public void Item18item_1event_Anim()
        {
            this._item18item_1event.PostStateMachineEvent("anim");
        }
        /// <summary>
        /// _item22 repeats the layout of the groups above with its own fields. No field is shared
        /// between groups, so one group's calls never reach another's objects.
        /// </summary>
        public void Item22_Default()
        {
            this._item22.PostStateMachineEvent("default");
        }
        public void Item22_Win()
        {
            this._item22.PostStateMachineEvent("win");
        }
        public void Item22_Dim()
        {
            this._item22.PostStateMachineEvent("dim");
        }
        public void Item22house_obj_Default()
        {
            this._item22house_obj.PostStateMachineEvent("default");
        }
        /// <summary>
        /// Posts "show" to the house of _item22 only.
        /// </summary>
        public void Item22house_obj_Show()
        {
            this._item22house_obj.PostStateMachineEvent("show");
        }
        /// <summary>
        /// _item22's eight numbered event fields start here.
        /// </summary>
        public void Item22item_8event_Static()
        {
            this._item22item_8event.PostStateMachineEvent("static");
        }
        public void Item22item_8event_Anim()
        {
            this._item22item_8event.PostStateMachineEvent("anim");
        }
        public void Item22item_7event_Static()
        {
            this._item22item_7event.PostStateMachineEvent("static");
        }
        public void Item22item_7event_Anim()
        {
            this._item22item_7event.PostStateMachineEvent("anim");
        }
        public void Item22item_6event_Static()
        {
            this._item22item_6event.PostStateMachineEvent("static");
        }
        public void Item22item_6event_Anim()
        {
            this._item22item_6event.PostStateMachineEvent("anim");
        }
        public void Item22item_5event_Static()
        {
            this._item22item_5event.PostStateMachineEvent("static");
        }
        public void Item22item_5event_Anim()
        {
            this._item22item_5event.PostStateMachineEvent("anim");
        }
        public void Item22item_4event_Static()
        {
            this._item22item_4event.PostStateMachineEvent("static");
        }
        public void Item22item_4event_Anim()
        {
            this._item22item_4event.PostStateMachineEvent("anim");
        }
        public void Item22item_3event_Static()
        {
            this._item22item_3event.PostStateMachineEvent("static");
        }
        public void Item22item_3event_Anim()
        {
            this._item22item_3event.PostStateMachineEvent("anim");
        }
        public void Item22item_2event_Static()
        {
            this._item22item_2event.PostStateMachineEvent("static");
        }
        public void Item22item_2event_Anim()
        {
            this._item22item_2event.PostStateMachineEvent("anim");
        }
        public void Item22item_1event_Static()
        {
            this._item22item_1event.PostStateMachineEvent("static");
        }
        public void Item22item_1event_Anim()
        {
            this._item22item_1event.PostStateMachineEvent("anim");
        }
        /// <summary>
        /// _item25 follows the same pattern: item, house, then numbered events.
        /// </summary>
        public void Item25_Default()
        {
            this._item25.PostStateMachineEvent("default");
        }
        public void Item25_Win()
        {
            this._item25.PostStateMachineEvent("win");
        }
        public void Item25_Dim()
        {
            this._item25.PostStateMachineEvent("dim");
        }
        public void Item25house_obj_Default()
        {
            this._item25house_obj.PostStateMachineEvent("default");
        }
        /// <summary>
        /// Shows _item25's house. The item itself keeps whatever event it was last sent.
        /// </summary>
        public void Item25house_obj_Show()
        {
            this._item25house_obj.PostStateMachineEvent("show");
        }
        /// <summary>
        /// _item25's numbered event methods, from 8 down to 1.
        /// </summary>
        public void Item25item_8event_Static()
        {
            this._item25item_8event.PostStateMachineEvent("static");
        }
        public void Item25item_8event_Anim()
        {
            this._item25item_8event.PostStateMachineEvent("anim");
        }
        public void Item25item_7event_Static()
        {
            this._item25item_7event.PostStateMachineEvent("static");
        }
        public void Item25item_7event_Anim()
        {
            this._item25item_7event.PostStateMachineEvent("anim");
        }
        public void Item25item_6event_Static()
        {
            this._item25item_6event.PostStateMachineEvent("static");
        }
        public void Item25item_6event_Anim()
        {
            this._item25item_6event.PostStateMachineEvent("anim");
        }
        public void Item25item_5event_Static()
        {
            this._item25item_5event.PostStateMachineEvent("static");
        }
        public void Item25item_5event_Anim()
        {
            this._item25item_5event.PostStateMachineEvent("anim");
        }
        public void Item25item_4event_Static()
        {
            this._item25item_4event.PostStateMachineEvent("static");
        }
        public void Item25item_4event_Anim()
        {
            this._item25item_4event.PostStateMachineEvent("anim");
        }
        public void Item25item_3event_Static()
        {
            this._item25item_3event.PostStateMachineEvent("static");
        }
        public void Item25item_3event_Anim()
        {
            this._item25item_3event.PostStateMachineEvent("anim");
        }
        public void Item25item_2event_Static()
        {
            this._item25item_2event.PostStateMachineEvent("static");
        }
        public void Item25item_2event_Anim()
        {
            this._item25item_2event.PostStateMachineEvent("anim");
        }
        public void Item25item_1event_Static()
        {
            this._item25item_1event.PostStateMachineEvent("static");
        }
        public void Item25item_1event_Anim()
        {
            this._item25item_1event.PostStateMachineEvent("anim");
        }
        /// <summary>
        /// _item31 uses the same item, house and numbered event layout.
        /// </summary>
        public void Item31_Default()
        {
            this._item31.PostStateMachineEvent("default");
        }
        public void Item31_Win()
        {
            this._item31.PostStateMachineEvent("win");
        }
        public void Item31_Dim()
        {
            this._item31.PostStateMachineEvent("dim");
        }
        public void Item31house_obj_Default()
        {
            this._item31house_obj.PostStateMachineEvent("default");
        }
        /// <summary>
        /// Posts "show" to _item31's house object.
        /// </summary>
        public void Item31house_obj_Show()
        {
            this._item31house_obj.PostStateMachineEvent("show");
        }
        /// <summary>
        /// _item31's numbered event fields begin here.
        /// </summary>
        public void Item31item_8event_Static()
        {
            this._item31item_8event.PostStateMachineEvent("static");
        }
        public void Item31item_8event_Anim()
        {
            this._item31item_8event.PostStateMachineEvent("anim");
        }
        public void Item31item_7event_Static()
        {
            this._item31item_7event.PostStateMachineEvent("static");
        }
        public void Item31item_7event_Anim()
        {
            this._item31item_7event.PostStateMachineEvent("anim");
        }
        public void Item31item_6event_Static()
        {
            this._item31item_6event.PostStateMachineEvent("static");
        }
        public void Item31item_6event_Anim()
        {
            this._item31item_6event.PostStateMachineEvent("anim");
        }
        public void Item31item_5event_Static()
        {
            this._item31item_5event.PostStateMachineEvent("static");
        }
        public void Item31item_5event_Anim()
        {
            this._item31item_5event.PostStateMachineEvent("anim");
        }
        public void Item31item_4event_Static()
        {
            this._item31item_4event.PostStateMachineEvent("static");
        }
        public void Item31item_4event_Anim()
        {
            this._item31item_4event.PostStateMachineEvent("anim");
        }
        public void Item31item_3event_Static()
        {
            this._item31item_3event.PostStateMachineEvent("static");
        }
        public void Item31item_3event_Anim()
        {
            this._item31item_3event.PostStateMachineEvent("anim");
        }
        public void Item31item_2event_Static()
        {
            this._item31item_2event.PostStateMachineEvent("static");
        }
        public void Item31item_2event_Anim()
        {
            this._item31item_2event.PostStateMachineEvent("anim");
        }
        public void Item31item_1event_Static()
        {
            this._item31item_1event.PostStateMachineEvent("static");
        }
        public void Item31item_1event_Anim()
        {
            this._item31item_1event.PostStateMachineEvent("anim");
        }
        /// <summary>
        /// _item35 follows the identical layout.
        /// </summary>
        public void Item35_Default()
        {
            this._item35.PostStateMachineEvent("default");
        }
        public void Item35_Win()
        {
            this._item35.PostStateMachineEvent("win");
        }
        public void Item35_Dim()
        {
            this._item35.PostStateMachineEvent("dim");
        }
        public void Item35house_obj_Default()
        {
            this._item35house_obj.PostStateMachineEvent("default");
        }
        /// <summary>
        /// Shows the house of _item35 independently of the item and its numbered events.
        /// </summary>
        public void Item35house_obj_Show()
        {
            this._item35house_obj.PostStateMachineEvent("show");
        }
        /// <summary>
        /// _item35's numbered event fields, each with a static and an anim method.
        /// </summary>
        public void Item35item_8event_Static()
        {
            this._item35item_8event.PostStateMachineEvent("static");
        }
        public void Item35item_8event_Anim()
        {
            this._item35item_8event.PostStateMachineEvent("anim");
        }
        public void Item35item_7event_Static()
        {
            this._item35item_7event.PostStateMachineEvent("static");
        }
        public void Item35item_7event_Anim()
        {
            this._item35item_7event.PostStateMachineEvent("anim");
        }
        public void Item35item_6event_Static()
        {
            this._item35item_6event.PostStateMachineEvent("static");
        }
        public void Item35item_6event_Anim()
        {
            this._item35item_6event.PostStateMachineEvent("anim");
        }
        public void Item35item_5event_Static()
        {
            this._item35item_5event.PostStateMachineEvent("static");
        }
        public void Item35item_5event_Anim()
        {
            this._item35item_5event.PostStateMachineEvent("anim");
        }
        public void Item35item_4event_Static()
        {
            this._item35item_4event.PostStateMachineEvent("static");
        }
        public void Item35item_4event_Anim()
        {
            this._item35item_4event.PostStateMachineEvent("anim");
        }
        public void Item35item_3event_Static()
        {
            this._item35item_3event.PostStateMachineEvent("static");
        }
        public void Item35item_3event_Anim()
        {
            this._item35item_3event.PostStateMachineEvent("anim");
        }
        public void Item35item_2event_Static()
        {
            this._item35item_2event.PostStateMachineEvent("static");
        }
        public void Item35item_2event_Anim()
        {
            this._item35item_2event.PostStateMachineEvent("anim");
        }
        public void Item35item_1event_Static()
        {
            this._item35item_1event.PostStateMachineEvent("static");
        }
        public void Item35item_1event_Anim()
        {
            this._item35item_1event.PostStateMachineEvent("anim");
        }
        /// <summary>
        /// _item40 follows the same layout as the earlier house groups, with item methods first,
        /// then the house pair, then numbered event methods from 8 downward.
        /// </summary>
        public void Item40_Default()
        {
            this._item40.PostStateMachineEvent("default");
        }
        public void Item40_Win()
        {
            this._item40.PostStateMachineEvent("win");
        }
        public void Item40_Dim()
        {
            this._item40.PostStateMachineEvent("dim");
        }
        public void Item40house_obj_Default()
        {
            this._item40house_obj.PostStateMachineEvent("default");
        }
        /// <summary>
        /// Posts "show" to _item40's house object only.
        /// </summary>
        public void Item40house_obj_Show()
        {
            this._item40house_obj.PostStateMachineEvent("show");
        }
        /// <summary>
        /// _item40's numbered event fields start here in the usual descending order.
        /// </summary>
        public void Item40item_8event_Static()
        {
            this._item40item_8event.PostStateMachineEvent("static");
        }
        public void Item40item_8event_Anim()
        {
            this._item40item_8event.PostStateMachineEvent("anim");
        }
        public void Item40item_7event_Static()
        {
            this._item40item_7event.PostStateMachineEvent("static");
        }
        public void Item40item_7event_Anim()
        {
            this._item40item_7event.PostStateMachineEvent("anim");
        }
        public void Item40item_6event_Static()
        {
            this._item40item_6event.PostStateMachineEvent("static");
        }
        public void Item40item_6event_Anim()
        {
            this._item40item_6event.PostStateMachineEvent("anim");
        }
        public void Item40item_5event_Static()
        {
            this._item40item_5event.PostStateMachineEvent("static");
        }
        public void Item40item_5event_Anim()
        {
            this._item40item_5event.PostStateMachineEvent("anim");
        }
        /// <summary>
        /// Posts "static" to _item40item_4event. Like every method here it returns nothing, so a
        /// caller cannot tell from the call whether the target changed state.
        /// </summary>
        public void Item40item_4event_Static()
        {
            this._item40item_4event.PostStateMachineEvent("static");
        }
    }
}
