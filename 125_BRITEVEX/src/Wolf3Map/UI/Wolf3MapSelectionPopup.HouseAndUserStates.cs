/*
 * Exposes one public, parameterless, void method for each pairing of a scene field and an event
 * name; every one of them makes a single PostStateMachineEvent call on that field with a fixed
 * lowercase string literal and does nothing else. The methods share no state apart from the fields
 * they call through, read no input and never branch, so any ordering between them, such as posting
 * "default" before "show", is left to the callers. They fall into groups by field. The Item88,
 * Item100 and Item92 groups each offer "default", "win" and "dim" on the base field, "default" and
 * "show" on the house_obj field, and "static" and "anim" on eight numbered event fields. The user
 * fields each offer "default", "show" and "show_0".
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.ProgressMap.UI;

namespace BRITEVEX.Wolf3Map.UI
{
    public partial class Wolf3MapSelectionPopup : MapSelectionPopupBase, IClanPresenter
    {
        /// <summary>
        /// This is the only method that touches _item84item_1event, and it posts just "anim". Like
        /// every method in the class body, it returns nothing, so a caller cannot tell from the
        /// call whether the event had any effect.
        /// </summary>
        public void Item84item_1event_Anim()
        {
            _item84item_1event.PostStateMachineEvent("anim");
        }

        /// <summary>
        /// Default, Win and Dim post three different event names to the same _item88 field. Nothing
        /// here records which one was posted last, so a caller that needs the current state of
        /// _item88 must keep track of it itself.
        /// </summary>
        public void Item88_Default()
        {
            _item88.PostStateMachineEvent("default");
        }

        /// <summary>
        /// Posts only to _item88. The house object and the numbered event fields of this group
        /// receive nothing from this call and need their own calls.
        /// </summary>
        public void Item88_Win()
        {
            _item88.PostStateMachineEvent("win");
        }

        /// <summary>
        /// The string "dim" is passed as written, so it is a separate event name from "default" and
        /// "win" and is never converted into either of them here.
        /// </summary>
        public void Item88_Dim()
        {
            _item88.PostStateMachineEvent("dim");
        }

        /// <summary>
        /// The Item88 house object is driven apart from _item88 itself. Posting "win" or "dim"
        /// above posts nothing to _item88house_obj, so a caller wanting both changes makes two
        /// calls, for example Item88_Win followed by Item88house_obj_Show.
        /// </summary>
        public void Item88house_obj_Default()
        {
            _item88house_obj.PostStateMachineEvent("default");
        }

        /// <summary>
        /// "show" is the only event besides "default" that any method here posts to
        /// _item88house_obj.
        /// </summary>
        public void Item88house_obj_Show()
        {
            _item88house_obj.PostStateMachineEvent("show");
        }

        /// <summary>
        /// The eight numbered event fields of the Item88 group run from item_8 down to item_1, and
        /// each has a Static method and an Anim method. No method loops over them, so setting all
        /// eight to "anim" takes eight separate calls, from Item88item_8event_Anim through
        /// Item88item_1event_Anim.
        /// </summary>
        public void Item88item_8event_Static()
        {
            _item88item_8event.PostStateMachineEvent("static");
        }

        public void Item88item_8event_Anim()
        {
            _item88item_8event.PostStateMachineEvent("anim");
        }

        /// <summary>
        /// Each numbered field is a separate target. Posting "static" to _item88item_7event here
        /// leaves _item88item_8event and _item88item_6event without any post.
        /// </summary>
        public void Item88item_7event_Static()
        {
            _item88item_7event.PostStateMachineEvent("static");
        }

        public void Item88item_7event_Anim()
        {
            _item88item_7event.PostStateMachineEvent("anim");
        }

        public void Item88item_6event_Static()
        {
            _item88item_6event.PostStateMachineEvent("static");
        }

        public void Item88item_6event_Anim()
        {
            _item88item_6event.PostStateMachineEvent("anim");
        }

        /// <summary>
        /// The Static and Anim pair for item_5 follows the same pattern as the other seven: one
        /// string literal, one field, one call.
        /// </summary>
        public void Item88item_5event_Static()
        {
            _item88item_5event.PostStateMachineEvent("static");
        }

        public void Item88item_5event_Anim()
        {
            _item88item_5event.PostStateMachineEvent("anim");
        }

        public void Item88item_4event_Static()
        {
            _item88item_4event.PostStateMachineEvent("static");
        }

        public void Item88item_4event_Anim()
        {
            _item88item_4event.PostStateMachineEvent("anim");
        }

        /// <summary>
        /// Calling Static and then Anim on the same field posts two events in that order. This
        /// class neither collapses nor reorders them, because each method makes its call at once
        /// and keeps nothing.
        /// </summary>
        public void Item88item_3event_Static()
        {
            _item88item_3event.PostStateMachineEvent("static");
        }

        public void Item88item_3event_Anim()
        {
            _item88item_3event.PostStateMachineEvent("anim");
        }

        public void Item88item_2event_Static()
        {
            _item88item_2event.PostStateMachineEvent("static");
        }

        public void Item88item_2event_Anim()
        {
            _item88item_2event.PostStateMachineEvent("anim");
        }

        /// <summary>
        /// _item88item_1event is a different field from _item84item_1event. Calling this method
        /// posts nothing to the Item84 field, and Item84item_1event_Anim posts nothing here.
        /// </summary>
        public void Item88item_1event_Static()
        {
            _item88item_1event.PostStateMachineEvent("static");
        }

        public void Item88item_1event_Anim()
        {
            _item88item_1event.PostStateMachineEvent("anim");
        }

        /// <summary>
        /// The Item100 group mirrors Item88 in method names and event strings, but every call goes
        /// to its own _item100-prefixed field. The two groups therefore never post through the same
        /// field, and driving one has no effect on the other from here.
        /// </summary>
        public void Item100_Default()
        {
            _item100.PostStateMachineEvent("default");
        }

        /// <summary>
        /// As with Item88_Win, only the base field is posted to. _item100house_obj and the numbered
        /// Item100 fields are not touched.
        /// </summary>
        public void Item100_Win()
        {
            _item100.PostStateMachineEvent("win");
        }

        public void Item100_Dim()
        {
            _item100.PostStateMachineEvent("dim");
        }

        /// <summary>
        /// Default and Show for _item100house_obj are independent of the Item100 base events. A
        /// caller can post them before or after Item100_Default, and this class enforces neither
        /// order.
        /// </summary>
        public void Item100house_obj_Default()
        {
            _item100house_obj.PostStateMachineEvent("default");
        }

        public void Item100house_obj_Show()
        {
            _item100house_obj.PostStateMachineEvent("show");
        }

        /// <summary>
        /// The numbered Item100 event fields again run from item_8 down to item_1, each with
        /// "static" and "anim". The same method on Item88 or Item92 reaches a different field.
        /// </summary>
        public void Item100item_8event_Static()
        {
            _item100item_8event.PostStateMachineEvent("static");
        }

        public void Item100item_8event_Anim()
        {
            _item100item_8event.PostStateMachineEvent("anim");
        }

        public void Item100item_7event_Static()
        {
            _item100item_7event.PostStateMachineEvent("static");
        }

        public void Item100item_7event_Anim()
        {
            _item100item_7event.PostStateMachineEvent("anim");
        }

        public void Item100item_6event_Static()
        {
            _item100item_6event.PostStateMachineEvent("static");
        }

        public void Item100item_6event_Anim()
        {
            _item100item_6event.PostStateMachineEvent("anim");
        }

        public void Item100item_5event_Static()
        {
            _item100item_5event.PostStateMachineEvent("static");
        }

        public void Item100item_5event_Anim()
        {
            _item100item_5event.PostStateMachineEvent("anim");
        }

        /// <summary>
        /// item_4 of Item100 follows the same one-field, one-literal pattern as its neighbours.
        /// </summary>
        public void Item100item_4event_Static()
        {
            _item100item_4event.PostStateMachineEvent("static");
        }

        public void Item100item_4event_Anim()
        {
            _item100item_4event.PostStateMachineEvent("anim");
        }

        public void Item100item_3event_Static()
        {
            _item100item_3event.PostStateMachineEvent("static");
        }

        public void Item100item_3event_Anim()
        {
            _item100item_3event.PostStateMachineEvent("anim");
        }

        public void Item100item_2event_Static()
        {
            _item100item_2event.PostStateMachineEvent("static");
        }

        public void Item100item_2event_Anim()
        {
            _item100item_2event.PostStateMachineEvent("anim");
        }

        /// <summary>
        /// Item100item_1event_Static ends the Item100 numbered run. The fields from item_8 to
        /// item_1 are all set one call at a time.
        /// </summary>
        public void Item100item_1event_Static()
        {
            _item100item_1event.PostStateMachineEvent("static");
        }

        public void Item100item_1event_Anim()
        {
            _item100item_1event.PostStateMachineEvent("anim");
        }

        /// <summary>
        /// The Item92 group offers the same three base events again. The order in which the groups
        /// are listed (88, 100, 92) does not imply any order of calls, because no method here calls
        /// another.
        /// </summary>
        public void Item92_Default()
        {
            _item92.PostStateMachineEvent("default");
        }

        public void Item92_Win()
        {
            _item92.PostStateMachineEvent("win");
        }

        public void Item92_Dim()
        {
            _item92.PostStateMachineEvent("dim");
        }

        /// <summary>
        /// The house object of Item92 takes "default" and "show", exactly like the house objects of
        /// the other two groups.
        /// </summary>
        public void Item92house_obj_Default()
        {
            _item92house_obj.PostStateMachineEvent("default");
        }

        public void Item92house_obj_Show()
        {
            _item92house_obj.PostStateMachineEvent("show");
        }

        /// <summary>
        /// The numbered Item92 event fields repeat the static and anim pairing. For example,
        /// Item92item_8event_Anim posts "anim" to _item92item_8event only.
        /// </summary>
        public void Item92item_8event_Static()
        {
            _item92item_8event.PostStateMachineEvent("static");
        }

        public void Item92item_8event_Anim()
        {
            _item92item_8event.PostStateMachineEvent("anim");
        }

        public void Item92item_7event_Static()
        {
            _item92item_7event.PostStateMachineEvent("static");
        }

        public void Item92item_7event_Anim()
        {
            _item92item_7event.PostStateMachineEvent("anim");
        }

        public void Item92item_6event_Static()
        {
            _item92item_6event.PostStateMachineEvent("static");
        }

        public void Item92item_6event_Anim()
        {
            _item92item_6event.PostStateMachineEvent("anim");
        }

        public void Item92item_5event_Static()
        {
            _item92item_5event.PostStateMachineEvent("static");
        }

        public void Item92item_5event_Anim()
        {
            _item92item_5event.PostStateMachineEvent("anim");
        }

        public void Item92item_4event_Static()
        {
            _item92item_4event.PostStateMachineEvent("static");
        }

        public void Item92item_4event_Anim()
        {
            _item92item_4event.PostStateMachineEvent("anim");
        }

        /// <summary>
        /// item_3 of Item92 has the same two methods as every other numbered field in the three
        /// groups.
        /// </summary>
        public void Item92item_3event_Static()
        {
            _item92item_3event.PostStateMachineEvent("static");
        }

        public void Item92item_3event_Anim()
        {
            _item92item_3event.PostStateMachineEvent("anim");
        }

        public void Item92item_2event_Static()
        {
            _item92item_2event.PostStateMachineEvent("static");
        }

        public void Item92item_2event_Anim()
        {
            _item92item_2event.PostStateMachineEvent("anim");
        }

        /// <summary>
        /// Item92item_1event_Static is the last numbered method of Item92 and mirrors its Item88
        /// and Item100 counterparts.
        /// </summary>
        public void Item92item_1event_Static()
        {
            _item92item_1event.PostStateMachineEvent("static");
        }

        public void Item92item_1event_Anim()
        {
            _item92item_1event.PostStateMachineEvent("anim");
        }

        /// <summary>
        /// _item_anim takes "default" and two indexed show events, "show_0" and "show_1". The index
        /// is fixed in both the method name and the string literal rather than passed as a
        /// parameter. A caller choosing at run time must branch on its own value, so index 0 leads
        /// to Item_anim_Show0 and index 1 to Item_anim_Show1.
        /// </summary>
        public void Item_anim_Default()
        {
            _item_anim.PostStateMachineEvent("default");
        }

        /// <summary>
        /// "show_0" is posted as its own string and is distinct from a plain "show". This field has
        /// no method that posts a plain "show" at all.
        /// </summary>
        public void Item_anim_Show0()
        {
            _item_anim.PostStateMachineEvent("show_0");
        }

        public void Item_anim_Show1()
        {
            _item_anim.PostStateMachineEvent("show_1");
        }

        /// <summary>
        /// _clan_items takes only "default" and "show". The only other event posted to it here is
        /// "default".
        /// </summary>
        public void Clan_items_Default()
        {
            _clan_items.PostStateMachineEvent("default");
        }

        /// <summary>
        /// Posts "show" to _clan_items alone. No user field receives anything from this call, so
        /// showing the clan items and showing users are separate steps for the caller.
        /// </summary>
        public void Clan_items_Show()
        {
            _clan_items.PostStateMachineEvent("show");
        }

        /// <summary>
        /// Each user field, starting at _user_0, gets the same three methods, which post "default",
        /// "show" and "show_0". "show" and "show_0" are different literals, so the caller must pick
        /// the one its scene expects, because neither method posts the other.
        /// </summary>
        public void User_0_Default()
        {
            _user_0.PostStateMachineEvent("default");
        }

        /// <summary>
        /// A single call reaches only _user_0. Showing several users, for example users 0 to 2,
        /// takes User_0_Show, User_1_Show and User_2_Show as three separate calls.
        /// </summary>
        public void User_0_Show()
        {
            _user_0.PostStateMachineEvent("show");
        }

        /// <summary>
        /// "show_0" here carries the same suffix used by _item_anim, but it is posted to _user_0,
        /// so it reaches a different field from Item_anim_Show0.
        /// </summary>
        public void User_0_Show0()
        {
            _user_0.PostStateMachineEvent("show_0");
        }

        public void User_1_Default()
        {
            _user_1.PostStateMachineEvent("default");
        }

        public void User_1_Show()
        {
            _user_1.PostStateMachineEvent("show");
        }

        public void User_1_Show0()
        {
            _user_1.PostStateMachineEvent("show_0");
        }

        public void User_2_Default()
        {
            _user_2.PostStateMachineEvent("default");
        }

        public void User_2_Show()
        {
            _user_2.PostStateMachineEvent("show");
        }

        public void User_2_Show0()
        {
            _user_2.PostStateMachineEvent("show_0");
        }

        public void User_3_Default()
        {
            _user_3.PostStateMachineEvent("default");
        }

        public void User_3_Show()
        {
            _user_3.PostStateMachineEvent("show");
        }

        public void User_3_Show0()
        {
            _user_3.PostStateMachineEvent("show_0");
        }

        public void User_4_Default()
        {
            _user_4.PostStateMachineEvent("default");
        }

        public void User_4_Show()
        {
            _user_4.PostStateMachineEvent("show");
        }

        public void User_4_Show0()
        {
            _user_4.PostStateMachineEvent("show_0");
        }

        /// <summary>
        /// The user methods take no index argument. Code that holds a user number, such as 5, must
        /// map it to User_5_Default, User_5_Show or User_5_Show0 itself.
        /// </summary>
        public void User_5_Default()
        {
            _user_5.PostStateMachineEvent("default");
        }

        public void User_5_Show()
        {
            _user_5.PostStateMachineEvent("show");
        }

        public void User_5_Show0()
        {
            _user_5.PostStateMachineEvent("show_0");
        }

        public void User_6_Default()
        {
            _user_6.PostStateMachineEvent("default");
        }

        public void User_6_Show()
        {
            _user_6.PostStateMachineEvent("show");
        }

        public void User_6_Show0()
        {
            _user_6.PostStateMachineEvent("show_0");
        }

        public void User_7_Default()
        {
            _user_7.PostStateMachineEvent("default");
        }

        public void User_7_Show()
        {
            _user_7.PostStateMachineEvent("show");
        }

        public void User_7_Show0()
        {
            _user_7.PostStateMachineEvent("show_0");
        }

        public void User_8_Default()
        {
            _user_8.PostStateMachineEvent("default");
        }

        public void User_8_Show()
        {
            _user_8.PostStateMachineEvent("show");
        }

        public void User_8_Show0()
        {
            _user_8.PostStateMachineEvent("show_0");
        }

        public void User_9_Default()
        {
            _user_9.PostStateMachineEvent("default");
        }

        public void User_9_Show()
        {
            _user_9.PostStateMachineEvent("show");
        }

        public void User_9_Show0()
        {
            _user_9.PostStateMachineEvent("show_0");
        }

        /// <summary>
        /// From _user_10 onward the pattern stays the same: three methods per field, each with one
        /// fixed literal.
        /// </summary>
        public void User_10_Default()
        {
            _user_10.PostStateMachineEvent("default");
        }

        public void User_10_Show()
        {
            _user_10.PostStateMachineEvent("show");
        }

        public void User_10_Show0()
        {
            _user_10.PostStateMachineEvent("show_0");
        }

        public void User_11_Default()
        {
            _user_11.PostStateMachineEvent("default");
        }

        public void User_11_Show()
        {
            _user_11.PostStateMachineEvent("show");
        }

        public void User_11_Show0()
        {
            _user_11.PostStateMachineEvent("show_0");
        }

        public void User_12_Default()
        {
            _user_12.PostStateMachineEvent("default");
        }

        public void User_12_Show()
        {
            _user_12.PostStateMachineEvent("show");
        }

        public void User_12_Show0()
        {
            _user_12.PostStateMachineEvent("show_0");
        }

        public void User_13_Default()
        {
            _user_13.PostStateMachineEvent("default");
        }

        public void User_13_Show()
        {
            _user_13.PostStateMachineEvent("show");
        }

        public void User_13_Show0()
        {
            _user_13.PostStateMachineEvent("show_0");
        }

        public void User_14_Default()
        {
            _user_14.PostStateMachineEvent("default");
        }

        public void User_14_Show()
        {
            _user_14.PostStateMachineEvent("show");
        }

        public void User_14_Show0()
        {
            _user_14.PostStateMachineEvent("show_0");
        }

        public void User_15_Default()
        {
            _user_15.PostStateMachineEvent("default");
        }

        public void User_15_Show()
        {
            _user_15.PostStateMachineEvent("show");
        }

        public void User_15_Show0()
        {
            _user_15.PostStateMachineEvent("show_0");
        }

        public void User_16_Default()
        {
            _user_16.PostStateMachineEvent("default");
        }

        public void User_16_Show()
        {
            _user_16.PostStateMachineEvent("show");
        }

        public void User_16_Show0()
        {
            _user_16.PostStateMachineEvent("show_0");
        }

        /// <summary>
        /// User_17 methods, like all user methods, never touch _clan_items. Any change to the clan
        /// items needs Clan_items_Default or Clan_items_Show as well.
        /// </summary>
        public void User_17_Default()
        {
            _user_17.PostStateMachineEvent("default");
        }

        public void User_17_Show()
        {
            _user_17.PostStateMachineEvent("show");
        }

        public void User_17_Show0()
        {
            _user_17.PostStateMachineEvent("show_0");
        }

        public void User_18_Default()
        {
            _user_18.PostStateMachineEvent("default");
        }

        public void User_18_Show()
        {
            _user_18.PostStateMachineEvent("show");
        }

        public void User_18_Show0()
        {
            _user_18.PostStateMachineEvent("show_0");
        }

        public void User_19_Default()
        {
            _user_19.PostStateMachineEvent("default");
        }

        public void User_19_Show()
        {
            _user_19.PostStateMachineEvent("show");
        }

        public void User_19_Show0()
        {
            _user_19.PostStateMachineEvent("show_0");
        }

        public void User_20_Default()
        {
            _user_20.PostStateMachineEvent("default");
        }

        public void User_20_Show()
        {
            _user_20.PostStateMachineEvent("show");
        }

        public void User_20_Show0()
        {
            _user_20.PostStateMachineEvent("show_0");
        }

        public void User_21_Default()
        {
            _user_21.PostStateMachineEvent("default");
        }

        public void User_21_Show()
        {
            _user_21.PostStateMachineEvent("show");
        }

        public void User_21_Show0()
        {
            _user_21.PostStateMachineEvent("show_0");
        }

        public void User_22_Default()
        {
            _user_22.PostStateMachineEvent("default");
        }

        public void User_22_Show()
        {
            _user_22.PostStateMachineEvent("show");
        }

        public void User_22_Show0()
        {
            _user_22.PostStateMachineEvent("show_0");
        }

        public void User_23_Default()
        {
            _user_23.PostStateMachineEvent("default");
        }

        public void User_23_Show()
        {
            _user_23.PostStateMachineEvent("show");
        }

        public void User_23_Show0()
        {
            _user_23.PostStateMachineEvent("show_0");
        }

        /// <summary>
        /// _user_24 follows the same three-event set. None of the user methods post "win", "dim",
        /// "static" or "anim".
        /// </summary>
        public void User_24_Default()
        {
            _user_24.PostStateMachineEvent("default");
        }

        public void User_24_Show()
        {
            _user_24.PostStateMachineEvent("show");
        }

        public void User_24_Show0()
        {
            _user_24.PostStateMachineEvent("show_0");
        }

        public void User_25_Default()
        {
            _user_25.PostStateMachineEvent("default");
        }

        public void User_25_Show()
        {
            _user_25.PostStateMachineEvent("show");
        }

        public void User_25_Show0()
        {
            _user_25.PostStateMachineEvent("show_0");
        }

        public void User_26_Default()
        {
            _user_26.PostStateMachineEvent("default");
        }

        public void User_26_Show()
        {
            _user_26.PostStateMachineEvent("show");
        }

        public void User_26_Show0()
        {
            _user_26.PostStateMachineEvent("show_0");
        }

        public void User_27_Default()
        {
            _user_27.PostStateMachineEvent("default");
        }

        public void User_27_Show()
        {
            _user_27.PostStateMachineEvent("show");
        }

        public void User_27_Show0()
        {
            _user_27.PostStateMachineEvent("show_0");
        }

        public void User_28_Default()
        {
            _user_28.PostStateMachineEvent("default");
        }

        public void User_28_Show()
        {
            _user_28.PostStateMachineEvent("show");
        }

        public void User_28_Show0()
        {
            _user_28.PostStateMachineEvent("show_0");
        }

        public void User_29_Default()
        {
            _user_29.PostStateMachineEvent("default");
        }

        public void User_29_Show()
        {
            _user_29.PostStateMachineEvent("show");
        }

        public void User_29_Show0()
        {
            _user_29.PostStateMachineEvent("show_0");
        }

        /// <summary>
        /// The _user_30 methods post only to _user_30. Neighbouring user fields, such as _user_29
        /// and _user_31, receive nothing from these calls.
        /// </summary>
        public void User_30_Default()
        {
            _user_30.PostStateMachineEvent("default");
        }

        public void User_30_Show()
        {
            _user_30.PostStateMachineEvent("show");
        }

        public void User_30_Show0()
        {
            _user_30.PostStateMachineEvent("show_0");
        }

        public void User_31_Default()
        {
            _user_31.PostStateMachineEvent("default");
        }

        public void User_31_Show()
        {
            _user_31.PostStateMachineEvent("show");
        }

        public void User_31_Show0()
        {
            _user_31.PostStateMachineEvent("show_0");
        }

        public void User_32_Default()
        {
            _user_32.PostStateMachineEvent("default");
        }

        public void User_32_Show()
        {
            _user_32.PostStateMachineEvent("show");
        }

        public void User_32_Show0()
        {
            _user_32.PostStateMachineEvent("show_0");
        }

        public void User_33_Default()
        {
            _user_33.PostStateMachineEvent("default");
        }

        public void User_33_Show()
        {
            _user_33.PostStateMachineEvent("show");
        }

        public void User_33_Show0()
        {
            _user_33.PostStateMachineEvent("show_0");
        }

        public void User_34_Default()
        {
            _user_34.PostStateMachineEvent("default");
        }

        public void User_34_Show()
        {
            _user_34.PostStateMachineEvent("show");
        }

        public void User_34_Show0()
        {
            _user_34.PostStateMachineEvent("show_0");
        }

        /// <summary>
        /// In this run the numbers read 34, 36, 37, 39, 38 and 41. Each method still targets
        /// exactly the field named in it, so User_36_Show posts "show" to _user_36 and not to any
        /// neighbour.
        /// </summary>
        public void User_36_Default()
        {
            _user_36.PostStateMachineEvent("default");
        }

        public void User_36_Show()
        {
            _user_36.PostStateMachineEvent("show");
        }

        public void User_36_Show0()
        {
            _user_36.PostStateMachineEvent("show_0");
        }

        public void User_37_Default()
        {
            _user_37.PostStateMachineEvent("default");
        }

        public void User_37_Show()
        {
            _user_37.PostStateMachineEvent("show");
        }

        public void User_37_Show0()
        {
            _user_37.PostStateMachineEvent("show_0");
        }

        /// <summary>
        /// The methods for _user_39 are declared before those for _user_38. Member order in a C#
        /// class has no effect on which field a call reaches, so this listing order does not matter
        /// to callers.
        /// </summary>
        public void User_39_Default()
        {
            _user_39.PostStateMachineEvent("default");
        }

        public void User_39_Show()
        {
            _user_39.PostStateMachineEvent("show");
        }

        public void User_39_Show0()
        {
            _user_39.PostStateMachineEvent("show_0");
        }

        /// <summary>
        /// The _user_38 methods match every other user field: "default", "show" and "show_0", one
        /// post each.
        /// </summary>
        public void User_38_Default()
        {
            _user_38.PostStateMachineEvent("default");
        }

        public void User_38_Show()
        {
            _user_38.PostStateMachineEvent("show");
        }

        public void User_38_Show0()
        {
            _user_38.PostStateMachineEvent("show_0");
        }

        /// <summary>
        /// _user_41 closes the list. Reaching it from an index value of 41 needs a caller-side
        /// switch that ends in one of these three methods.
        /// </summary>
        public void User_41_Default()
        {
            _user_41.PostStateMachineEvent("default");
        }

        public void User_41_Show()
        {
            _user_41.PostStateMachineEvent("show");
        }

        public void User_41_Show0()
        {
            _user_41.PostStateMachineEvent("show_0");
        }

    }
}
