/*
 * Sends fixed, named events to the state machines of the popup's numbered map elements, with one
 * public, parameterless method for each pair of target field and event. Each numbered group has a
 * root element that takes "default", "win" and "dim", a house_obj element that takes "default" and
 * "show", and item_N event elements that take "static" and "anim". No method keeps or reads state,
 * and each call touches only its own field and returns nothing. Any sequencing, such as moving an
 * element back to "static" after "anim", is left to the caller. The event names are string
 * literals and must match the names the target state machines define.
 */
using Monosyne.Ext;
using BRITEVEX.ProgressMap.UI;

namespace BRITEVEX.Wolf3Map.UI {
  public partial class Wolf3MapSelectionPopup: MapSelectionPopupBase, IClanPresenter {
    /// <summary>
    /// Only the event is posted. The class keeps no record of which item elements are animating, so
    /// an element's current state exists only inside its own state machine.
    /// </summary>
    public void Item40item_4event_Anim() {
      _item40item_4event.PostStateMachineEvent("anim");
    }
    /// <summary>
    /// Static and Anim for one element are two separate calls on the same field, and neither checks
    /// what the other did. Calling Static first just posts "static" whatever state the element is
    /// in.
    /// </summary>
    public void Item40item_3event_Static() {
      _item40item_3event.PostStateMachineEvent("static");
    }
    /// <summary>
    /// Like every method here, this posts exactly one event per call. Calling it twice posts "anim"
    /// twice, and whether the second post has any effect is up to the element's state machine.
    /// </summary>
    public void Item40item_3event_Anim() {
      _item40item_3event.PostStateMachineEvent("anim");
    }
    /// <summary>
    /// Each method name ends in the event name with its first letter capitalised: _Static posts
    /// "static" and _Anim posts "anim". Keep that pairing when adding a method so callers can read
    /// the event from the name.
    /// </summary>
    public void Item40item_2event_Static() {
      _item40item_2event.PostStateMachineEvent("static");
    }
    public void Item40item_2event_Anim() {
      _item40item_2event.PostStateMachineEvent("anim");
    }
    /// <summary>
    /// The item_1 pair is the last of group 40's item events. The next method moves to a new target
    /// family, _item44.
    /// </summary>
    public void Item40item_1event_Static() {
      _item40item_1event.PostStateMachineEvent("static");
    }
    /// <summary>
    /// The compiler does not check the literal against the state machine. If the event is renamed
    /// there, this string and every copy of it in the other groups must change with it.
    /// </summary>
    public void Item40item_1event_Anim() {
      _item40item_1event.PostStateMachineEvent("anim");
    }
    /// <summary>
    /// Group 44 starts the layout that the groups after it repeat: three events on the root field,
    /// two on house_obj, then a static/anim pair for item events 8 down to 1.
    /// </summary>
    public void Item44_Default() {
      _item44.PostStateMachineEvent("default");
    }
    /// <summary>
    /// "win" goes to the same _item44 field as "default" and "dim". This method posts it without
    /// looking at the current state, so the state machine alone decides which transitions between
    /// those three it accepts.
    /// </summary>
    public void Item44_Win() {
      _item44.PostStateMachineEvent("win");
    }
    /// <summary>
    /// Dim is the third event on the root field. Like Win, it has no counterpart method that undoes
    /// it; the only way back offered here is Default.
    /// </summary>
    public void Item44_Dim() {
      _item44.PostStateMachineEvent("dim");
    }
    /// <summary>
    /// _item44house_obj is a separate field from _item44, so posting "default" here leaves the root
    /// element's state alone. Resetting both takes two calls: Item44_Default and this one.
    /// </summary>
    public void Item44house_obj_Default() {
      _item44house_obj.PostStateMachineEvent("default");
    }
    /// <summary>
    /// house_obj fields get only "default" and "show" from this class. They are never sent "win",
    /// "dim", "static" or "anim".
    /// </summary>
    public void Item44house_obj_Show() {
      _item44house_obj.PostStateMachineEvent("show");
    }
    /// <summary>
    /// The item methods run from 8 down to 1 within each group. That order is only how they are
    /// listed and implies no order of calls.
    /// </summary>
    public void Item44item_8event_Static() {
      _item44item_8event.PostStateMachineEvent("static");
    }
    /// <summary>
    /// Each item number has its own field, so animating item 8 does not change items 1 to 7.
    /// Animating several of them takes one Anim call per item.
    /// </summary>
    public void Item44item_8event_Anim() {
      _item44item_8event.PostStateMachineEvent("anim");
    }
    public void Item44item_7event_Static() {
      _item44item_7event.PostStateMachineEvent("static");
    }
    public void Item44item_7event_Anim() {
      _item44item_7event.PostStateMachineEvent("anim");
    }
    public void Item44item_6event_Static() {
      _item44item_6event.PostStateMachineEvent("static");
    }
    /// <summary>
    /// The method name is the only way to choose the target; there is no index parameter. A caller
    /// that picks an item number at run time must map that number to the matching method itself.
    /// </summary>
    public void Item44item_6event_Anim() {
      _item44item_6event.PostStateMachineEvent("anim");
    }
    public void Item44item_5event_Static() {
      _item44item_5event.PostStateMachineEvent("static");
    }
    public void Item44item_5event_Anim() {
      _item44item_5event.PostStateMachineEvent("anim");
    }
    public void Item44item_4event_Static() {
      _item44item_4event.PostStateMachineEvent("static");
    }
    public void Item44item_4event_Anim() {
      _item44item_4event.PostStateMachineEvent("anim");
    }
    public void Item44item_3event_Static() {
      _item44item_3event.PostStateMachineEvent("static");
    }
    public void Item44item_3event_Anim() {
      _item44item_3event.PostStateMachineEvent("anim");
    }
    public void Item44item_2event_Static() {
      _item44item_2event.PostStateMachineEvent("static");
    }
    public void Item44item_2event_Anim() {
      _item44item_2event.PostStateMachineEvent("anim");
    }
    public void Item44item_1event_Static() {
      _item44item_1event.PostStateMachineEvent("static");
    }
    /// <summary>
    /// Group 44 closes with this call. Its item events are numbered 1 to 8, each with one Static
    /// and one Anim method.
    /// </summary>
    public void Item44item_1event_Anim() {
      _item44item_1event.PostStateMachineEvent("anim");
    }
    /// <summary>
    /// Example: to show group 48 as won with its house visible, call Item48_Win and then
    /// Item48house_obj_Show. The two posts go to different fields, and as far as this code is
    /// concerned they may come in either order.
    /// </summary>
    public void Item48_Default() {
      _item48.PostStateMachineEvent("default");
    }
    public void Item48_Win() {
      _item48.PostStateMachineEvent("win");
    }
    /// <summary>
    /// Nothing in this class stops Win and Dim from being posted to the same root field one after
    /// the other. What the element shows then depends only on how its state machine handles that
    /// sequence.
    /// </summary>
    public void Item48_Dim() {
      _item48.PostStateMachineEvent("dim");
    }
    public void Item48house_obj_Default() {
      _item48house_obj.PostStateMachineEvent("default");
    }
    /// <summary>
    /// Show is the only event besides "default" that a house_obj field receives, so this is the one
    /// call here that takes group 48's house out of its default state.
    /// </summary>
    public void Item48house_obj_Show() {
      _item48house_obj.PostStateMachineEvent("show");
    }
    public void Item48item_8event_Static() {
      _item48item_8event.PostStateMachineEvent("static");
    }
    public void Item48item_8event_Anim() {
      _item48item_8event.PostStateMachineEvent("anim");
    }
    public void Item48item_7event_Static() {
      _item48item_7event.PostStateMachineEvent("static");
    }
    public void Item48item_7event_Anim() {
      _item48item_7event.PostStateMachineEvent("anim");
    }
    public void Item48item_6event_Static() {
      _item48item_6event.PostStateMachineEvent("static");
    }
    public void Item48item_6event_Anim() {
      _item48item_6event.PostStateMachineEvent("anim");
    }
    public void Item48item_5event_Static() {
      _item48item_5event.PostStateMachineEvent("static");
    }
    /// <summary>
    /// Static/Anim pairs are the same in every group apart from the group number and item number in
    /// the field name. A bulk change to item behaviour means editing every group's copy.
    /// </summary>
    public void Item48item_5event_Anim() {
      _item48item_5event.PostStateMachineEvent("anim");
    }
    public void Item48item_4event_Static() {
      _item48item_4event.PostStateMachineEvent("static");
    }
    public void Item48item_4event_Anim() {
      _item48item_4event.PostStateMachineEvent("anim");
    }
    public void Item48item_3event_Static() {
      _item48item_3event.PostStateMachineEvent("static");
    }
    public void Item48item_3event_Anim() {
      _item48item_3event.PostStateMachineEvent("anim");
    }
    public void Item48item_2event_Static() {
      _item48item_2event.PostStateMachineEvent("static");
    }
    public void Item48item_2event_Anim() {
      _item48item_2event.PostStateMachineEvent("anim");
    }
    public void Item48item_1event_Static() {
      _item48item_1event.PostStateMachineEvent("static");
    }
    public void Item48item_1event_Anim() {
      _item48item_1event.PostStateMachineEvent("anim");
    }
    /// <summary>
    /// Example: resetting all of group 53 takes eleven calls: Item53_Default,
    /// Item53house_obj_Default, and the eight Item53item_Nevent_Static methods for N from 8 down to
    /// 1.
    /// </summary>
    public void Item53_Default() {
      _item53.PostStateMachineEvent("default");
    }
    public void Item53_Win() {
      _item53.PostStateMachineEvent("win");
    }
    public void Item53_Dim() {
      _item53.PostStateMachineEvent("dim");
    }
    public void Item53house_obj_Default() {
      _item53house_obj.PostStateMachineEvent("default");
    }
    /// <summary>
    /// Show here affects only _item53house_obj. Group 53's root element stays in whatever state it
    /// was last sent, such as "win" or "dim".
    /// </summary>
    public void Item53house_obj_Show() {
      _item53house_obj.PostStateMachineEvent("show");
    }
    public void Item53item_8event_Static() {
      _item53item_8event.PostStateMachineEvent("static");
    }
    public void Item53item_8event_Anim() {
      _item53item_8event.PostStateMachineEvent("anim");
    }
    public void Item53item_7event_Static() {
      _item53item_7event.PostStateMachineEvent("static");
    }
    public void Item53item_7event_Anim() {
      _item53item_7event.PostStateMachineEvent("anim");
    }
    public void Item53item_6event_Static() {
      _item53item_6event.PostStateMachineEvent("static");
    }
    public void Item53item_6event_Anim() {
      _item53item_6event.PostStateMachineEvent("anim");
    }
    public void Item53item_5event_Static() {
      _item53item_5event.PostStateMachineEvent("static");
    }
    /// <summary>
    /// The item_5 pair follows the same rule as the others: Anim posts "anim" and nothing else, and
    /// a later Static call is the only way this class sends the element back.
    /// </summary>
    public void Item53item_5event_Anim() {
      _item53item_5event.PostStateMachineEvent("anim");
    }
    public void Item53item_4event_Static() {
      _item53item_4event.PostStateMachineEvent("static");
    }
    public void Item53item_4event_Anim() {
      _item53item_4event.PostStateMachineEvent("anim");
    }
    public void Item53item_3event_Static() {
      _item53item_3event.PostStateMachineEvent("static");
    }
    public void Item53item_3event_Anim() {
      _item53item_3event.PostStateMachineEvent("anim");
    }
    public void Item53item_2event_Static() {
      _item53item_2event.PostStateMachineEvent("static");
    }
    public void Item53item_2event_Anim() {
      _item53item_2event.PostStateMachineEvent("anim");
    }
    public void Item53item_1event_Static() {
      _item53item_1event.PostStateMachineEvent("static");
    }
    public void Item53item_1event_Anim() {
      _item53item_1event.PostStateMachineEvent("anim");
    }
    /// <summary>
    /// Nothing loops over groups or items; every target has its own hand-written method. Adding a
    /// ninth item event to group 56 means adding its field and both a Static and an Anim method.
    /// </summary>
    public void Item56_Default() {
      _item56.PostStateMachineEvent("default");
    }
    public void Item56_Win() {
      _item56.PostStateMachineEvent("win");
    }
    public void Item56_Dim() {
      _item56.PostStateMachineEvent("dim");
    }
    public void Item56house_obj_Default() {
      _item56house_obj.PostStateMachineEvent("default");
    }
    /// <summary>
    /// The house_obj Show and Default methods are independent of the item methods. Showing the
    /// house does not change any item_N event element of group 56.
    /// </summary>
    public void Item56house_obj_Show() {
      _item56house_obj.PostStateMachineEvent("show");
    }
    public void Item56item_8event_Static() {
      _item56item_8event.PostStateMachineEvent("static");
    }
    public void Item56item_8event_Anim() {
      _item56item_8event.PostStateMachineEvent("anim");
    }
    public void Item56item_7event_Static() {
      _item56item_7event.PostStateMachineEvent("static");
    }
    public void Item56item_7event_Anim() {
      _item56item_7event.PostStateMachineEvent("anim");
    }
    public void Item56item_6event_Static() {
      _item56item_6event.PostStateMachineEvent("static");
    }
    public void Item56item_6event_Anim() {
      _item56item_6event.PostStateMachineEvent("anim");
    }
    public void Item56item_5event_Static() {
      _item56item_5event.PostStateMachineEvent("static");
    }
    public void Item56item_5event_Anim() {
      _item56item_5event.PostStateMachineEvent("anim");
    }
    public void Item56item_4event_Static() {
      _item56item_4event.PostStateMachineEvent("static");
    }
    public void Item56item_4event_Anim() {
      _item56item_4event.PostStateMachineEvent("anim");
    }
    public void Item56item_3event_Static() {
      _item56item_3event.PostStateMachineEvent("static");
    }
    public void Item56item_3event_Anim() {
      _item56item_3event.PostStateMachineEvent("anim");
    }
    public void Item56item_2event_Static() {
      _item56item_2event.PostStateMachineEvent("static");
    }
    public void Item56item_2event_Anim() {
      _item56item_2event.PostStateMachineEvent("anim");
    }
    public void Item56item_1event_Static() {
      _item56item_1event.PostStateMachineEvent("static");
    }
    public void Item56item_1event_Anim() {
      _item56item_1event.PostStateMachineEvent("anim");
    }
    /// <summary>
    /// Group 62 uses the same three root events as the earlier groups. Because the strings are
    /// repeated literally, a typo in one group's copy would affect only that group.
    /// </summary>
    public void Item62_Default() {
      _item62.PostStateMachineEvent("default");
    }
    public void Item62_Win() {
      _item62.PostStateMachineEvent("win");
    }
    public void Item62_Dim() {
      _item62.PostStateMachineEvent("dim");
    }
    public void Item62house_obj_Default() {
      _item62house_obj.PostStateMachineEvent("default");
    }
    public void Item62house_obj_Show() {
      _item62house_obj.PostStateMachineEvent("show");
    }
    public void Item62item_8event_Static() {
      _item62item_8event.PostStateMachineEvent("static");
    }
    /// <summary>
    /// Anim and Static are the only two events sent to item fields, so every item element gets
    /// exactly those two methods here, one per event.
    /// </summary>
    public void Item62item_8event_Anim() {
      _item62item_8event.PostStateMachineEvent("anim");
    }
    public void Item62item_7event_Static() {
      _item62item_7event.PostStateMachineEvent("static");
    }
    public void Item62item_7event_Anim() {
      _item62item_7event.PostStateMachineEvent("anim");
    }
    public void Item62item_6event_Static() {
      _item62item_6event.PostStateMachineEvent("static");
    }
    public void Item62item_6event_Anim() {
      _item62item_6event.PostStateMachineEvent("anim");
    }
    public void Item62item_5event_Static() {
      _item62item_5event.PostStateMachineEvent("static");
    }
    public void Item62item_5event_Anim() {
      _item62item_5event.PostStateMachineEvent("anim");
    }
    public void Item62item_4event_Static() {
      _item62item_4event.PostStateMachineEvent("static");
    }
    public void Item62item_4event_Anim() {
      _item62item_4event.PostStateMachineEvent("anim");
    }
    public void Item62item_3event_Static() {
      _item62item_3event.PostStateMachineEvent("static");
    }
    public void Item62item_3event_Anim() {
      _item62item_3event.PostStateMachineEvent("anim");
    }
    public void Item62item_2event_Static() {
      _item62item_2event.PostStateMachineEvent("static");
    }
    public void Item62item_2event_Anim() {
      _item62item_2event.PostStateMachineEvent("anim");
    }
    public void Item62item_1event_Static() {
      _item62item_1event.PostStateMachineEvent("static");
    }
    public void Item62item_1event_Anim() {
      _item62item_1event.PostStateMachineEvent("anim");
    }
    /// <summary>
    /// In group 66, as elsewhere, Default, Win and Dim all go to the single _item66 field. Choosing
    /// between them is the caller's job, since none of these methods takes an argument.
    /// </summary>
    public void Item66_Default() {
      _item66.PostStateMachineEvent("default");
    }
    public void Item66_Win() {
      _item66.PostStateMachineEvent("win");
    }
    public void Item66_Dim() {
      _item66.PostStateMachineEvent("dim");
    }
    public void Item66house_obj_Default() {
      _item66house_obj.PostStateMachineEvent("default");
    }
    /// <summary>
    /// Example: showing group 66's house and then resetting it is Item66house_obj_Show followed by
    /// Item66house_obj_Default, two separate posts to _item66house_obj.
    /// </summary>
    public void Item66house_obj_Show() {
      _item66house_obj.PostStateMachineEvent("show");
    }
    public void Item66item_8event_Static() {
      _item66item_8event.PostStateMachineEvent("static");
    }
    public void Item66item_8event_Anim() {
      _item66item_8event.PostStateMachineEvent("anim");
    }
    public void Item66item_7event_Static() {
      _item66item_7event.PostStateMachineEvent("static");
    }
    public void Item66item_7event_Anim() {
      _item66item_7event.PostStateMachineEvent("anim");
    }
    public void Item66item_6event_Static() {
      _item66item_6event.PostStateMachineEvent("static");
    }
    public void Item66item_6event_Anim() {
      _item66item_6event.PostStateMachineEvent("anim");
    }
    public void Item66item_5event_Static() {
      _item66item_5event.PostStateMachineEvent("static");
    }
    public void Item66item_5event_Anim() {
      _item66item_5event.PostStateMachineEvent("anim");
    }
    public void Item66item_4event_Static() {
      _item66item_4event.PostStateMachineEvent("static");
    }
    public void Item66item_4event_Anim() {
      _item66item_4event.PostStateMachineEvent("anim");
    }
    public void Item66item_3event_Static() {
      _item66item_3event.PostStateMachineEvent("static");
    }
    public void Item66item_3event_Anim() {
      _item66item_3event.PostStateMachineEvent("anim");
    }
    public void Item66item_2event_Static() {
      _item66item_2event.PostStateMachineEvent("static");
    }
    public void Item66item_2event_Anim() {
      _item66item_2event.PostStateMachineEvent("anim");
    }
    public void Item66item_1event_Static() {
      _item66item_1event.PostStateMachineEvent("static");
    }
    public void Item66item_1event_Anim() {
      _item66item_1event.PostStateMachineEvent("anim");
    }
    /// <summary>
    /// Group 69 has the same member layout as group 44. Code written against one group's methods
    /// carries over by changing only the group number in each method name.
    /// </summary>
    public void Item69_Default() {
      _item69.PostStateMachineEvent("default");
    }
    public void Item69_Win() {
      _item69.PostStateMachineEvent("win");
    }
    public void Item69_Dim() {
      _item69.PostStateMachineEvent("dim");
    }
    public void Item69house_obj_Default() {
      _item69house_obj.PostStateMachineEvent("default");
    }
    public void Item69house_obj_Show() {
      _item69house_obj.PostStateMachineEvent("show");
    }
    public void Item69item_8event_Static() {
      _item69item_8event.PostStateMachineEvent("static");
    }
    public void Item69item_8event_Anim() {
      _item69item_8event.PostStateMachineEvent("anim");
    }
    public void Item69item_7event_Static() {
      _item69item_7event.PostStateMachineEvent("static");
    }
    public void Item69item_7event_Anim() {
      _item69item_7event.PostStateMachineEvent("anim");
    }
    public void Item69item_6event_Static() {
      _item69item_6event.PostStateMachineEvent("static");
    }
    /// <summary>
    /// Each Anim call posts its event once and returns at once. This class does not wait for the
    /// animation to finish or signal when it does.
    /// </summary>
    public void Item69item_6event_Anim() {
      _item69item_6event.PostStateMachineEvent("anim");
    }
    public void Item69item_5event_Static() {
      _item69item_5event.PostStateMachineEvent("static");
    }
    public void Item69item_5event_Anim() {
      _item69item_5event.PostStateMachineEvent("anim");
    }
    public void Item69item_4event_Static() {
      _item69item_4event.PostStateMachineEvent("static");
    }
    public void Item69item_4event_Anim() {
      _item69item_4event.PostStateMachineEvent("anim");
    }
    public void Item69item_3event_Static() {
      _item69item_3event.PostStateMachineEvent("static");
    }
    public void Item69item_3event_Anim() {
      _item69item_3event.PostStateMachineEvent("anim");
    }
    public void Item69item_2event_Static() {
      _item69item_2event.PostStateMachineEvent("static");
    }
    public void Item69item_2event_Anim() {
      _item69item_2event.PostStateMachineEvent("anim");
    }
    public void Item69item_1event_Static() {
      _item69item_1event.PostStateMachineEvent("static");
    }
    public void Item69item_1event_Anim() {
      _item69item_1event.PostStateMachineEvent("anim");
    }
    /// <summary>
    /// Group 75's root element takes the same three events; none of the methods here reads the
    /// element's state before posting.
    /// </summary>
    public void Item75_Default() {
      _item75.PostStateMachineEvent("default");
    }
    public void Item75_Win() {
      _item75.PostStateMachineEvent("win");
    }
    public void Item75_Dim() {
      _item75.PostStateMachineEvent("dim");
    }
    public void Item75house_obj_Default() {
      _item75house_obj.PostStateMachineEvent("default");
    }
    public void Item75house_obj_Show() {
      _item75house_obj.PostStateMachineEvent("show");
    }
    public void Item75item_8event_Static() {
      _item75item_8event.PostStateMachineEvent("static");
    }
    public void Item75item_8event_Anim() {
      _item75item_8event.PostStateMachineEvent("anim");
    }
    public void Item75item_7event_Static() {
      _item75item_7event.PostStateMachineEvent("static");
    }
    public void Item75item_7event_Anim() {
      _item75item_7event.PostStateMachineEvent("anim");
    }
    public void Item75item_6event_Static() {
      _item75item_6event.PostStateMachineEvent("static");
    }
    public void Item75item_6event_Anim() {
      _item75item_6event.PostStateMachineEvent("anim");
    }
    public void Item75item_5event_Static() {
      _item75item_5event.PostStateMachineEvent("static");
    }
    /// <summary>
    /// Switching item 5 of group 75 between states is one call per switch: Static for "static" and
    /// Anim for "anim". The target field is the same in both.
    /// </summary>
    public void Item75item_5event_Anim() {
      _item75item_5event.PostStateMachineEvent("anim");
    }
    public void Item75item_4event_Static() {
      _item75item_4event.PostStateMachineEvent("static");
    }
    public void Item75item_4event_Anim() {
      _item75item_4event.PostStateMachineEvent("anim");
    }
    public void Item75item_3event_Static() {
      _item75item_3event.PostStateMachineEvent("static");
    }
    public void Item75item_3event_Anim() {
      _item75item_3event.PostStateMachineEvent("anim");
    }
    public void Item75item_2event_Static() {
      _item75item_2event.PostStateMachineEvent("static");
    }
    public void Item75item_2event_Anim() {
      _item75item_2event.PostStateMachineEvent("anim");
    }
    public void Item75item_1event_Static() {
      _item75item_1event.PostStateMachineEvent("static");
    }
    public void Item75item_1event_Anim() {
      _item75item_1event.PostStateMachineEvent("anim");
    }
    /// <summary>
    /// Group 79 repeats the layout once more. Win and Dim on _item79 sit next to Default, which is
    /// the only root event shared with the house_obj field's set of events.
    /// </summary>
    public void Item79_Default() {
      _item79.PostStateMachineEvent("default");
    }
    public void Item79_Win() {
      _item79.PostStateMachineEvent("win");
    }
    public void Item79_Dim() {
      _item79.PostStateMachineEvent("dim");
    }
    public void Item79house_obj_Default() {
      _item79house_obj.PostStateMachineEvent("default");
    }
    public void Item79house_obj_Show() {
      _item79house_obj.PostStateMachineEvent("show");
    }
    public void Item79item_8event_Static() {
      _item79item_8event.PostStateMachineEvent("static");
    }
    public void Item79item_8event_Anim() {
      _item79item_8event.PostStateMachineEvent("anim");
    }
    public void Item79item_7event_Static() {
      _item79item_7event.PostStateMachineEvent("static");
    }
    public void Item79item_7event_Anim() {
      _item79item_7event.PostStateMachineEvent("anim");
    }
    public void Item79item_6event_Static() {
      _item79item_6event.PostStateMachineEvent("static");
    }
    public void Item79item_6event_Anim() {
      _item79item_6event.PostStateMachineEvent("anim");
    }
    public void Item79item_5event_Static() {
      _item79item_5event.PostStateMachineEvent("static");
    }
    /// <summary>
    /// As with every item method, this sends no event to _item79 or _item79house_obj. Any change to
    /// the root or the house has to be posted separately.
    /// </summary>
    public void Item79item_5event_Anim() {
      _item79item_5event.PostStateMachineEvent("anim");
    }
    public void Item79item_4event_Static() {
      _item79item_4event.PostStateMachineEvent("static");
    }
    public void Item79item_4event_Anim() {
      _item79item_4event.PostStateMachineEvent("anim");
    }
    public void Item79item_3event_Static() {
      _item79item_3event.PostStateMachineEvent("static");
    }
    public void Item79item_3event_Anim() {
      _item79item_3event.PostStateMachineEvent("anim");
    }
    public void Item79item_2event_Static() {
      _item79item_2event.PostStateMachineEvent("static");
    }
    public void Item79item_2event_Anim() {
      _item79item_2event.PostStateMachineEvent("anim");
    }
    public void Item79item_1event_Static() {
      _item79item_1event.PostStateMachineEvent("static");
    }
    public void Item79item_1event_Anim() {
      _item79item_1event.PostStateMachineEvent("anim");
    }
    /// <summary>
    /// Group 84 is the last group; its root field takes "default", "win" and "dim" like the others.
    /// </summary>
    public void Item84_Default() {
      _item84.PostStateMachineEvent("default");
    }
    public void Item84_Win() {
      _item84.PostStateMachineEvent("win");
    }
    public void Item84_Dim() {
      _item84.PostStateMachineEvent("dim");
    }
    public void Item84house_obj_Default() {
      _item84house_obj.PostStateMachineEvent("default");
    }
    /// <summary>
    /// Example: dimming group 84 while its house stays shown is Item84_Dim plus
    /// Item84house_obj_Show, posted to _item84 and _item84house_obj respectively.
    /// </summary>
    public void Item84house_obj_Show() {
      _item84house_obj.PostStateMachineEvent("show");
    }
    public void Item84item_8event_Static() {
      _item84item_8event.PostStateMachineEvent("static");
    }
    public void Item84item_8event_Anim() {
      _item84item_8event.PostStateMachineEvent("anim");
    }
    public void Item84item_7event_Static() {
      _item84item_7event.PostStateMachineEvent("static");
    }
    public void Item84item_7event_Anim() {
      _item84item_7event.PostStateMachineEvent("anim");
    }
    public void Item84item_6event_Static() {
      _item84item_6event.PostStateMachineEvent("static");
    }
    public void Item84item_6event_Anim() {
      _item84item_6event.PostStateMachineEvent("anim");
    }
    public void Item84item_5event_Static() {
      _item84item_5event.PostStateMachineEvent("static");
    }
    public void Item84item_5event_Anim() {
      _item84item_5event.PostStateMachineEvent("anim");
    }
    public void Item84item_4event_Static() {
      _item84item_4event.PostStateMachineEvent("static");
    }
    public void Item84item_4event_Anim() {
      _item84item_4event.PostStateMachineEvent("anim");
    }
    public void Item84item_3event_Static() {
      _item84item_3event.PostStateMachineEvent("static");
    }
    public void Item84item_3event_Anim() {
      _item84item_3event.PostStateMachineEvent("anim");
    }
    public void Item84item_2event_Static() {
      _item84item_2event.PostStateMachineEvent("static");
    }
    public void Item84item_2event_Anim() {
      _item84item_2event.PostStateMachineEvent("anim");
    }
    /// <summary>
    /// This is the final method. It posts "static" to group 84's first item event element,
    /// following the same pattern as every Static method before it.
    /// </summary>
    public void Item84item_1event_Static() {
      _item84item_1event.PostStateMachineEvent("static");
    }
  }
}
