/*
 * Lets callers set the look of each path marker on the map selection popup by name. Every public
 * method posts one fixed lowercase event, "default", "play", "static" or "hide", to a single point
 * field through PostStateMachineEvent and returns nothing. Points are named by a two-number group
 * and a point number, such as 2_0_11 or 3_2_7, and each method touches only its own field. No
 * state is kept here besides those marker fields, and no call order is enforced. The order in
 * which a caller invokes the methods is the order in which events reach each marker.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Animation;
using Monosyne.Content;
using SF.Common.UI;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Map.Contracts;
using BRITEVEX.Map.Views.Navigation;
using BRITEVEX.PauseContinue.Contracts;
using BRITEVEX.Tutorial;

namespace BRITEVEX.MyDearPuppyMap.UI.View.LucyCasino
{
    public partial class LucyCasinoMapSelectionPopup : PopupV3<bool>, IAnimationPlayerLogger, IMapSelectionPopup
    {
        /// <summary>
        /// Each point exposes four methods that differ only in the event string they post to that
        /// point's marker state machine: "default", "play", "static" and "hide". The strings are
        /// matched by name, so renaming a method is harmless, but editing a literal changes which
        /// event the marker receives.
        /// </summary>
        public void Point_2_0_11_Default()
        {
            // The event name must stay lowercase "default" to match the other points; all points
            // share the same four event names.
            _point_2_0_11.PostStateMachineEvent("default");
        }

        /// <summary>
        /// Posts "play" to the same marker as the neighbouring Default, Static and Hide methods, so
        /// the four calls for one point always address one state machine.
        /// </summary>
        public void Point_2_0_11_Play()
        {
            // The marker's current look is not checked first, so calling Play twice in a row posts
            // "play" twice. How the marker treats a repeated event is left to its state machine.
            _point_2_0_11.PostStateMachineEvent("play");
        }

        /// <summary>
        /// "static" is the still look, as opposed to "play"; this method posts only the event and
        /// changes nothing else on the popup.
        /// </summary>
        public void Point_2_0_11_Static()
        {
            // Going from Play to Static takes just this one call, because the method posts no
            // Default in between. Any intermediate state has to come from the caller or from the
            // marker's own transitions.
            _point_2_0_11.PostStateMachineEvent("static");
        }

        /// <summary>
        /// Hiding goes through the state machine event like the other looks; the marker is not
        /// removed, so a later Default, Play or Static call on the same point posts to the same
        /// marker.
        /// </summary>
        public void Point_2_0_11_Hide()
        {
            // The method awaits nothing, so it returns as soon as the event is posted. A following
            // call, such as Point_2_0_11_Default right after this one, posts its event without
            // waiting for any hide motion to end.
            _point_2_0_11.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// The points of the 2_0 group are declared from 11 down to 1, so their order here does not
        /// follow their numbers; look methods up by name, not by position.
        /// </summary>
        public void Point_2_0_10_Default()
        {
            // Posts to _point_2_0_10 only. Point 2_0_11 above keeps whatever event it was last
            // sent, so changing two points at once takes two separate calls.
            _point_2_0_10.PostStateMachineEvent("default");
        }

        /// <summary>
        /// A caller that plays a run of points, such as 2_0_11 and then 2_0_10, calls the Play
        /// methods one after another. This method holds no link to the point before it.
        /// </summary>
        public void Point_2_0_10_Play()
        {
            _point_2_0_10.PostStateMachineEvent("play");
        }

        /// <summary>
        /// The literal here is the same "static" used by every other point, so one event name
        /// serves all markers without any lookup per point.
        /// </summary>
        public void Point_2_0_10_Static()
        {
            _point_2_0_10.PostStateMachineEvent("static");
        }

        /// <summary>
        /// Hiding 2_0_10 leaves neighbouring markers untouched. Hiding the whole 2_0 group means
        /// calling Hide once for each of its points.
        /// </summary>
        public void Point_2_0_10_Hide()
        {
            _point_2_0_10.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Point 2_0_9 follows the same pattern: the only thing that changes between point blocks
        /// is the field the event is posted to.
        /// </summary>
        public void Point_2_0_9_Default()
        {
            _point_2_0_9.PostStateMachineEvent("default");
        }

        public void Point_2_0_9_Play()
        {
            _point_2_0_9.PostStateMachineEvent("play");
        }

        public void Point_2_0_9_Static()
        {
            _point_2_0_9.PostStateMachineEvent("static");
        }

        public void Point_2_0_9_Hide()
        {
            _point_2_0_9.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// The four methods for 2_0_8 all address _point_2_0_8. A block copied for another point
        /// must have its field renamed in all four bodies, or that point's events go to this
        /// marker.
        /// </summary>
        public void Point_2_0_8_Default()
        {
            _point_2_0_8.PostStateMachineEvent("default");
        }

        public void Point_2_0_8_Play()
        {
            _point_2_0_8.PostStateMachineEvent("play");
        }

        public void Point_2_0_8_Static()
        {
            _point_2_0_8.PostStateMachineEvent("static");
        }

        public void Point_2_0_8_Hide()
        {
            _point_2_0_8.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// These methods take no arguments, so a caller cannot pass an event name. It has to pick
        /// the method whose name carries both the point (here 2_0_7) and the look.
        /// </summary>
        public void Point_2_0_7_Default()
        {
            _point_2_0_7.PostStateMachineEvent("default");
        }

        public void Point_2_0_7_Play()
        {
            _point_2_0_7.PostStateMachineEvent("play");
        }

        public void Point_2_0_7_Static()
        {
            _point_2_0_7.PostStateMachineEvent("static");
        }

        public void Point_2_0_7_Hide()
        {
            _point_2_0_7.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// For example, calling Point_2_0_6_Static and then Point_2_0_6_Play posts "static" and
        /// then "play" to _point_2_0_6, so the last event that marker receives is "play".
        /// </summary>
        public void Point_2_0_6_Default()
        {
            _point_2_0_6.PostStateMachineEvent("default");
        }

        public void Point_2_0_6_Play()
        {
            _point_2_0_6.PostStateMachineEvent("play");
        }

        public void Point_2_0_6_Static()
        {
            _point_2_0_6.PostStateMachineEvent("static");
        }

        public void Point_2_0_6_Hide()
        {
            _point_2_0_6.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Point 2_0_5 sits in the middle of its group, but no method here refers to a neighbouring
        /// point, so the numbering carries no behaviour in these calls.
        /// </summary>
        public void Point_2_0_5_Default()
        {
            _point_2_0_5.PostStateMachineEvent("default");
        }

        public void Point_2_0_5_Play()
        {
            _point_2_0_5.PostStateMachineEvent("play");
        }

        public void Point_2_0_5_Static()
        {
            _point_2_0_5.PostStateMachineEvent("static");
        }

        public void Point_2_0_5_Hide()
        {
            _point_2_0_5.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// The methods for 2_0_4 keep the Default, Play, Static, Hide order used by every full
        /// block, which makes a missing look easy to spot when scanning a block.
        /// </summary>
        public void Point_2_0_4_Default()
        {
            _point_2_0_4.PostStateMachineEvent("default");
        }

        public void Point_2_0_4_Play()
        {
            _point_2_0_4.PostStateMachineEvent("play");
        }

        public void Point_2_0_4_Static()
        {
            _point_2_0_4.PostStateMachineEvent("static");
        }

        public void Point_2_0_4_Hide()
        {
            _point_2_0_4.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// The events are plain strings, so a literal typed as "Play" instead of "play" would still
        /// compile. The lowercase literals in this block match those of every other block.
        /// </summary>
        public void Point_2_0_3_Default()
        {
            _point_2_0_3.PostStateMachineEvent("default");
        }

        public void Point_2_0_3_Play()
        {
            _point_2_0_3.PostStateMachineEvent("play");
        }

        public void Point_2_0_3_Static()
        {
            _point_2_0_3.PostStateMachineEvent("static");
        }

        public void Point_2_0_3_Hide()
        {
            _point_2_0_3.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Point 2_0_2 gets the same four looks. Calling Default here resets only this marker, not
        /// the points before or after it.
        /// </summary>
        public void Point_2_0_2_Default()
        {
            _point_2_0_2.PostStateMachineEvent("default");
        }

        public void Point_2_0_2_Play()
        {
            _point_2_0_2.PostStateMachineEvent("play");
        }

        public void Point_2_0_2_Static()
        {
            _point_2_0_2.PostStateMachineEvent("static");
        }

        public void Point_2_0_2_Hide()
        {
            _point_2_0_2.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// The last point of the 2_0 group; the next block starts the 5_1 group, again counting
        /// down from 5.
        /// </summary>
        public void Point_2_0_1_Default()
        {
            // Default for 2_0_1 does not reset the rest of the 2_0 group. Returning the whole
            // group to its default look takes one call per point, from 2_0_11 down to 2_0_1.
            _point_2_0_1.PostStateMachineEvent("default");
        }

        public void Point_2_0_1_Play()
        {
            _point_2_0_1.PostStateMachineEvent("play");
        }

        public void Point_2_0_1_Static()
        {
            _point_2_0_1.PostStateMachineEvent("static");
        }

        /// <summary>
        /// As with the other Hide methods, this posts "hide" to the one marker, _point_2_0_1, and
        /// leaves the field in place for later events.
        /// </summary>
        public void Point_2_0_1_Hide()
        {
            _point_2_0_1.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// The 5_1 group counts down from 5 to 1, like the 2_0 group before it.
        /// </summary>
        public void Point_5_1_5_Default()
        {
            // The group prefixes do not follow numeric order either: 5_1 comes after 2_0, and 1_2
            // after 5_1. The sequence of blocks therefore cannot be used to find a group.
            _point_5_1_5.PostStateMachineEvent("default");
        }

        public void Point_5_1_5_Play()
        {
            _point_5_1_5.PostStateMachineEvent("play");
        }

        public void Point_5_1_5_Static()
        {
            _point_5_1_5.PostStateMachineEvent("static");
        }

        public void Point_5_1_5_Hide()
        {
            _point_5_1_5.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// The 5_1 points use their own fields, _point_5_1_5 down to _point_5_1_1. A 5_1 call posts
        /// only to a 5_1 marker, even though other groups reuse the same point numbers.
        /// </summary>
        public void Point_5_1_4_Default()
        {
            _point_5_1_4.PostStateMachineEvent("default");
        }

        public void Point_5_1_4_Play()
        {
            _point_5_1_4.PostStateMachineEvent("play");
        }

        public void Point_5_1_4_Static()
        {
            _point_5_1_4.PostStateMachineEvent("static");
        }

        public void Point_5_1_4_Hide()
        {
            _point_5_1_4.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Point 5_1_3 is the middle of a five-point group. Its four methods post to _point_5_1_3
        /// and to nothing else.
        /// </summary>
        public void Point_5_1_3_Default()
        {
            _point_5_1_3.PostStateMachineEvent("default");
        }

        public void Point_5_1_3_Play()
        {
            _point_5_1_3.PostStateMachineEvent("play");
        }

        public void Point_5_1_3_Static()
        {
            _point_5_1_3.PostStateMachineEvent("static");
        }

        public void Point_5_1_3_Hide()
        {
            _point_5_1_3.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// The methods for 5_1_2 are independent of 5_1_3 and 5_1_1, so they can be called in any
        /// order relative to them.
        /// </summary>
        public void Point_5_1_2_Default()
        {
            _point_5_1_2.PostStateMachineEvent("default");
        }

        public void Point_5_1_2_Play()
        {
            _point_5_1_2.PostStateMachineEvent("play");
        }

        public void Point_5_1_2_Static()
        {
            _point_5_1_2.PostStateMachineEvent("static");
        }

        public void Point_5_1_2_Hide()
        {
            _point_5_1_2.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Point 5_1_1 ends the 5_1 group. Both 5_1_1 and 2_0_1 have point number 1, so only the
        /// group prefix tells their methods apart.
        /// </summary>
        public void Point_5_1_1_Default()
        {
            _point_5_1_1.PostStateMachineEvent("default");
        }

        public void Point_5_1_1_Play()
        {
            _point_5_1_1.PostStateMachineEvent("play");
        }

        public void Point_5_1_1_Static()
        {
            _point_5_1_1.PostStateMachineEvent("static");
        }

        public void Point_5_1_1_Hide()
        {
            _point_5_1_1.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// The 1_2 group counts up from 1 to 5, unlike the groups before it; the direction of a
        /// group carries no meaning in these methods.
        /// </summary>
        public void Point_1_2_1_Default()
        {
            // Posts "default" to _point_1_2_1, the first point of a group that is declared upward.
            // The event name is the same as for any downward group.
            _point_1_2_1.PostStateMachineEvent("default");
        }

        public void Point_1_2_1_Play()
        {
            _point_1_2_1.PostStateMachineEvent("play");
        }

        public void Point_1_2_1_Static()
        {
            _point_1_2_1.PostStateMachineEvent("static");
        }

        public void Point_1_2_1_Hide()
        {
            _point_1_2_1.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// For point 1_2_2, the pattern is the same as in every other block: one field, four
        /// literals, no other side effects on the popup.
        /// </summary>
        public void Point_1_2_2_Default()
        {
            _point_1_2_2.PostStateMachineEvent("default");
        }

        public void Point_1_2_2_Play()
        {
            _point_1_2_2.PostStateMachineEvent("play");
        }

        public void Point_1_2_2_Static()
        {
            _point_1_2_2.PostStateMachineEvent("static");
        }

        public void Point_1_2_2_Hide()
        {
            _point_1_2_2.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Point 1_2_3 sits between 1_2_2 and 1_2_4 by name only; none of its methods reads or
        /// changes those neighbours.
        /// </summary>
        public void Point_1_2_3_Default()
        {
            _point_1_2_3.PostStateMachineEvent("default");
        }

        public void Point_1_2_3_Play()
        {
            _point_1_2_3.PostStateMachineEvent("play");
        }

        public void Point_1_2_3_Static()
        {
            _point_1_2_3.PostStateMachineEvent("static");
        }

        public void Point_1_2_3_Hide()
        {
            _point_1_2_3.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Calling Point_1_2_4_Hide and then Point_1_2_4_Play posts "hide" and then "play" to
        /// _point_1_2_4. Nothing here stops a hidden point from being sent Play.
        /// </summary>
        public void Point_1_2_4_Default()
        {
            _point_1_2_4.PostStateMachineEvent("default");
        }

        public void Point_1_2_4_Play()
        {
            _point_1_2_4.PostStateMachineEvent("play");
        }

        public void Point_1_2_4_Static()
        {
            _point_1_2_4.PostStateMachineEvent("static");
        }

        public void Point_1_2_4_Hide()
        {
            _point_1_2_4.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// 1_2_5 is the highest point of its group. For example, calling Play for 1_2_1 through
        /// 1_2_5 in turn posts "play" to five markers in ascending order.
        /// </summary>
        public void Point_1_2_5_Default()
        {
            _point_1_2_5.PostStateMachineEvent("default");
        }

        public void Point_1_2_5_Play()
        {
            _point_1_2_5.PostStateMachineEvent("play");
        }

        public void Point_1_2_5_Static()
        {
            _point_1_2_5.PostStateMachineEvent("static");
        }

        public void Point_1_2_5_Hide()
        {
            _point_1_2_5.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// The 2_1 group counts down from 5 to 1.
        /// </summary>
        public void Point_2_1_5_Default()
        {
            // The groups 2_1 and 1_2 share digits but have separate fields. This call posts only
            // to _point_2_1_5, not to _point_1_2_5.
            _point_2_1_5.PostStateMachineEvent("default");
        }

        public void Point_2_1_5_Play()
        {
            _point_2_1_5.PostStateMachineEvent("play");
        }

        public void Point_2_1_5_Static()
        {
            _point_2_1_5.PostStateMachineEvent("static");
        }

        public void Point_2_1_5_Hide()
        {
            _point_2_1_5.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Point 2_1_4 follows the same four looks. Its Static and Play calls can alternate freely,
        /// since neither method checks which event came before.
        /// </summary>
        public void Point_2_1_4_Default()
        {
            _point_2_1_4.PostStateMachineEvent("default");
        }

        public void Point_2_1_4_Play()
        {
            _point_2_1_4.PostStateMachineEvent("play");
        }

        public void Point_2_1_4_Static()
        {
            _point_2_1_4.PostStateMachineEvent("static");
        }

        public void Point_2_1_4_Hide()
        {
            _point_2_1_4.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// For 2_1_3, any sequence of looks is built from single calls, each posting one event.
        /// </summary>
        public void Point_2_1_3_Default()
        {
            _point_2_1_3.PostStateMachineEvent("default");
        }

        public void Point_2_1_3_Play()
        {
            _point_2_1_3.PostStateMachineEvent("play");
        }

        public void Point_2_1_3_Static()
        {
            _point_2_1_3.PostStateMachineEvent("static");
        }

        public void Point_2_1_3_Hide()
        {
            _point_2_1_3.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Point 2_1_2 is handled exactly like 2_1_3, with only the target field changing.
        /// </summary>
        public void Point_2_1_2_Default()
        {
            _point_2_1_2.PostStateMachineEvent("default");
        }

        public void Point_2_1_2_Play()
        {
            _point_2_1_2.PostStateMachineEvent("play");
        }

        public void Point_2_1_2_Static()
        {
            _point_2_1_2.PostStateMachineEvent("static");
        }

        public void Point_2_1_2_Hide()
        {
            _point_2_1_2.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Point 2_1_1 closes the 2_1 group. As with 2_0_1 and 5_1_1, the group prefix in the
        /// method name is all that separates it from the other point-1 markers.
        /// </summary>
        public void Point_2_1_1_Default()
        {
            _point_2_1_1.PostStateMachineEvent("default");
        }

        public void Point_2_1_1_Play()
        {
            _point_2_1_1.PostStateMachineEvent("play");
        }

        public void Point_2_1_1_Static()
        {
            _point_2_1_1.PostStateMachineEvent("static");
        }

        public void Point_2_1_1_Hide()
        {
            _point_2_1_1.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// The 2_5 group counts up from 1 to 5.
        /// </summary>
        public void Point_2_5_1_Default()
        {
            // Posts "default" to _point_2_5_1, the first marker of a group declared upward, like
            // 1_2.
            _point_2_5_1.PostStateMachineEvent("default");
        }

        public void Point_2_5_1_Play()
        {
            _point_2_5_1.PostStateMachineEvent("play");
        }

        public void Point_2_5_1_Static()
        {
            _point_2_5_1.PostStateMachineEvent("static");
        }

        public void Point_2_5_1_Hide()
        {
            _point_2_5_1.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// For 2_5_2, the four methods mirror those of every other point. Only the field name
        /// distinguishes them.
        /// </summary>
        public void Point_2_5_2_Default()
        {
            _point_2_5_2.PostStateMachineEvent("default");
        }

        public void Point_2_5_2_Play()
        {
            _point_2_5_2.PostStateMachineEvent("play");
        }

        public void Point_2_5_2_Static()
        {
            _point_2_5_2.PostStateMachineEvent("static");
        }

        public void Point_2_5_2_Hide()
        {
            _point_2_5_2.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Point 2_5_3 is the middle of its group, and its methods are as independent of 2_5_2 and
        /// 2_5_4 as every other block.
        /// </summary>
        public void Point_2_5_3_Default()
        {
            _point_2_5_3.PostStateMachineEvent("default");
        }

        public void Point_2_5_3_Play()
        {
            _point_2_5_3.PostStateMachineEvent("play");
        }

        public void Point_2_5_3_Static()
        {
            _point_2_5_3.PostStateMachineEvent("static");
        }

        public void Point_2_5_3_Hide()
        {
            _point_2_5_3.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// For 2_5_4, a repeated Hide posts "hide" again, because the method keeps no flag
        /// recording that the point was already hidden.
        /// </summary>
        public void Point_2_5_4_Default()
        {
            _point_2_5_4.PostStateMachineEvent("default");
        }

        public void Point_2_5_4_Play()
        {
            _point_2_5_4.PostStateMachineEvent("play");
        }

        public void Point_2_5_4_Static()
        {
            _point_2_5_4.PostStateMachineEvent("static");
        }

        public void Point_2_5_4_Hide()
        {
            _point_2_5_4.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Point 2_5_5 is the last of the 2_5 group. The next block starts 5_2, which reverses both
        /// the digits and the direction.
        /// </summary>
        public void Point_2_5_5_Default()
        {
            _point_2_5_5.PostStateMachineEvent("default");
        }

        public void Point_2_5_5_Play()
        {
            _point_2_5_5.PostStateMachineEvent("play");
        }

        public void Point_2_5_5_Static()
        {
            _point_2_5_5.PostStateMachineEvent("static");
        }

        public void Point_2_5_5_Hide()
        {
            _point_2_5_5.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// The 5_2 group counts down from 5 to 1.
        /// </summary>
        public void Point_5_2_5_Default()
        {
            // 5_2 uses the same digits as 2_5 in the other order, but the two groups have separate
            // fields. This posts to _point_5_2_5 only.
            _point_5_2_5.PostStateMachineEvent("default");
        }

        public void Point_5_2_5_Play()
        {
            _point_5_2_5.PostStateMachineEvent("play");
        }

        public void Point_5_2_5_Static()
        {
            _point_5_2_5.PostStateMachineEvent("static");
        }

        public void Point_5_2_5_Hide()
        {
            _point_5_2_5.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Point 5_2_4 follows the same pattern. A caller switching several 5_2 points makes one
        /// call per point.
        /// </summary>
        public void Point_5_2_4_Default()
        {
            _point_5_2_4.PostStateMachineEvent("default");
        }

        public void Point_5_2_4_Play()
        {
            _point_5_2_4.PostStateMachineEvent("play");
        }

        public void Point_5_2_4_Static()
        {
            _point_5_2_4.PostStateMachineEvent("static");
        }

        public void Point_5_2_4_Hide()
        {
            _point_5_2_4.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// For 5_2_3, Default, Play, Static and Hide are the only events this popup can send to the
        /// marker.
        /// </summary>
        public void Point_5_2_3_Default()
        {
            _point_5_2_3.PostStateMachineEvent("default");
        }

        public void Point_5_2_3_Play()
        {
            _point_5_2_3.PostStateMachineEvent("play");
        }

        public void Point_5_2_3_Static()
        {
            _point_5_2_3.PostStateMachineEvent("static");
        }

        public void Point_5_2_3_Hide()
        {
            _point_5_2_3.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Point 5_2_2 gets its four looks from the same literals as every other block.
        /// </summary>
        public void Point_5_2_2_Default()
        {
            _point_5_2_2.PostStateMachineEvent("default");
        }

        public void Point_5_2_2_Play()
        {
            _point_5_2_2.PostStateMachineEvent("play");
        }

        public void Point_5_2_2_Static()
        {
            _point_5_2_2.PostStateMachineEvent("static");
        }

        public void Point_5_2_2_Hide()
        {
            _point_5_2_2.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Point 5_2_1 ends the 5_2 group. It is the last point-1 marker before the longer 2_3 run
        /// begins.
        /// </summary>
        public void Point_5_2_1_Default()
        {
            _point_5_2_1.PostStateMachineEvent("default");
        }

        public void Point_5_2_1_Play()
        {
            _point_5_2_1.PostStateMachineEvent("play");
        }

        public void Point_5_2_1_Static()
        {
            _point_5_2_1.PostStateMachineEvent("static");
        }

        public void Point_5_2_1_Hide()
        {
            _point_5_2_1.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// The 2_3 group counts up from 1 to 11, the longest run of points in this part of the
        /// class.
        /// </summary>
        public void Point_2_3_1_Default()
        {
            // Posts "default" to _point_2_3_1, the start of an eleven-point run declared upward.
            _point_2_3_1.PostStateMachineEvent("default");
        }

        public void Point_2_3_1_Play()
        {
            _point_2_3_1.PostStateMachineEvent("play");
        }

        public void Point_2_3_1_Static()
        {
            _point_2_3_1.PostStateMachineEvent("static");
        }

        public void Point_2_3_1_Hide()
        {
            _point_2_3_1.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Point 2_3_2 is matched by its full name. Point 2_3_11 further down is a separate marker
        /// with its own field.
        /// </summary>
        public void Point_2_3_2_Default()
        {
            _point_2_3_2.PostStateMachineEvent("default");
        }

        public void Point_2_3_2_Play()
        {
            _point_2_3_2.PostStateMachineEvent("play");
        }

        public void Point_2_3_2_Static()
        {
            _point_2_3_2.PostStateMachineEvent("static");
        }

        public void Point_2_3_2_Hide()
        {
            _point_2_3_2.PostStateMachineEvent("hide");
        }

        public void Point_2_3_3_Default()
        {
            _point_2_3_3.PostStateMachineEvent("default");
        }

        public void Point_2_3_3_Play()
        {
            _point_2_3_3.PostStateMachineEvent("play");
        }

        public void Point_2_3_3_Static()
        {
            _point_2_3_3.PostStateMachineEvent("static");
        }

        public void Point_2_3_3_Hide()
        {
            _point_2_3_3.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// For 2_3_4, calling Static right after Play posts two events in that order. The method
        /// does not wait for the play look to finish.
        /// </summary>
        public void Point_2_3_4_Default()
        {
            _point_2_3_4.PostStateMachineEvent("default");
        }

        public void Point_2_3_4_Play()
        {
            _point_2_3_4.PostStateMachineEvent("play");
        }

        public void Point_2_3_4_Static()
        {
            _point_2_3_4.PostStateMachineEvent("static");
        }

        public void Point_2_3_4_Hide()
        {
            _point_2_3_4.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Point 2_3_5 has the same four looks as the rest of its group.
        /// </summary>
        public void Point_2_3_5_Default()
        {
            _point_2_3_5.PostStateMachineEvent("default");
        }

        public void Point_2_3_5_Play()
        {
            _point_2_3_5.PostStateMachineEvent("play");
        }

        public void Point_2_3_5_Static()
        {
            _point_2_3_5.PostStateMachineEvent("static");
        }

        public void Point_2_3_5_Hide()
        {
            _point_2_3_5.PostStateMachineEvent("hide");
        }

        public void Point_2_3_6_Default()
        {
            _point_2_3_6.PostStateMachineEvent("default");
        }

        public void Point_2_3_6_Play()
        {
            _point_2_3_6.PostStateMachineEvent("play");
        }

        public void Point_2_3_6_Static()
        {
            _point_2_3_6.PostStateMachineEvent("static");
        }

        public void Point_2_3_6_Hide()
        {
            _point_2_3_6.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Point 2_3_7 in this group has all four looks. Point 3_2_7 later on has only two, so the
        /// same point number does not imply the same set of methods.
        /// </summary>
        public void Point_2_3_7_Default()
        {
            _point_2_3_7.PostStateMachineEvent("default");
        }

        public void Point_2_3_7_Play()
        {
            _point_2_3_7.PostStateMachineEvent("play");
        }

        public void Point_2_3_7_Static()
        {
            _point_2_3_7.PostStateMachineEvent("static");
        }

        public void Point_2_3_7_Hide()
        {
            _point_2_3_7.PostStateMachineEvent("hide");
        }

        public void Point_2_3_8_Default()
        {
            _point_2_3_8.PostStateMachineEvent("default");
        }

        public void Point_2_3_8_Play()
        {
            _point_2_3_8.PostStateMachineEvent("play");
        }

        public void Point_2_3_8_Static()
        {
            _point_2_3_8.PostStateMachineEvent("static");
        }

        public void Point_2_3_8_Hide()
        {
            _point_2_3_8.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Point 2_3_9 is the last single-digit point of the 2_3 group.
        /// </summary>
        public void Point_2_3_9_Default()
        {
            _point_2_3_9.PostStateMachineEvent("default");
        }

        public void Point_2_3_9_Play()
        {
            _point_2_3_9.PostStateMachineEvent("play");
        }

        public void Point_2_3_9_Static()
        {
            _point_2_3_9.PostStateMachineEvent("static");
        }

        public void Point_2_3_9_Hide()
        {
            _point_2_3_9.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Point numbers go past 9 here, so 2_3_10 and 2_3_11 sort before 2_3_2 as text; compare
        /// the numbers as numbers when matching points by name.
        /// </summary>
        public void Point_2_3_10_Default()
        {
            // Posts "default" to _point_2_3_10. The two-digit number is part of the field name,
            // and nothing in this method parses it.
            _point_2_3_10.PostStateMachineEvent("default");
        }

        public void Point_2_3_10_Play()
        {
            _point_2_3_10.PostStateMachineEvent("play");
        }

        public void Point_2_3_10_Static()
        {
            _point_2_3_10.PostStateMachineEvent("static");
        }

        public void Point_2_3_10_Hide()
        {
            _point_2_3_10.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Point 2_3_11 ends the 2_3 run. Every point from 2_3_1 through 2_3_11 has all four look
        /// methods.
        /// </summary>
        public void Point_2_3_11_Default()
        {
            _point_2_3_11.PostStateMachineEvent("default");
        }

        public void Point_2_3_11_Play()
        {
            _point_2_3_11.PostStateMachineEvent("play");
        }

        public void Point_2_3_11_Static()
        {
            _point_2_3_11.PostStateMachineEvent("static");
        }

        public void Point_2_3_11_Hide()
        {
            _point_2_3_11.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// The 3_2 group counts down from 11. Only Default and Play follow for 3_2_7, so that point
        /// has no Static or Hide method here.
        /// </summary>
        public void Point_3_2_11_Default()
        {
            // Posts "default" to _point_3_2_11, the first point of a group declared downward from
            // 11.
            _point_3_2_11.PostStateMachineEvent("default");
        }

        public void Point_3_2_11_Play()
        {
            _point_3_2_11.PostStateMachineEvent("play");
        }

        public void Point_3_2_11_Static()
        {
            _point_3_2_11.PostStateMachineEvent("static");
        }

        public void Point_3_2_11_Hide()
        {
            _point_3_2_11.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Point 3_2_10 has all four looks, like every 3_2 point above 3_2_7.
        /// </summary>
        public void Point_3_2_10_Default()
        {
            _point_3_2_10.PostStateMachineEvent("default");
        }

        public void Point_3_2_10_Play()
        {
            _point_3_2_10.PostStateMachineEvent("play");
        }

        public void Point_3_2_10_Static()
        {
            _point_3_2_10.PostStateMachineEvent("static");
        }

        public void Point_3_2_10_Hide()
        {
            _point_3_2_10.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// For 3_2_9, calling Hide and then Default posts "hide" and then "default" to
        /// _point_3_2_9, so the last event the marker receives is "default".
        /// </summary>
        public void Point_3_2_9_Default()
        {
            _point_3_2_9.PostStateMachineEvent("default");
        }

        public void Point_3_2_9_Play()
        {
            _point_3_2_9.PostStateMachineEvent("play");
        }

        public void Point_3_2_9_Static()
        {
            _point_3_2_9.PostStateMachineEvent("static");
        }

        public void Point_3_2_9_Hide()
        {
            _point_3_2_9.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Point 3_2_8 is the last 3_2 point with all four looks. After it, 3_2_7 offers Default
        /// and Play only.
        /// </summary>
        public void Point_3_2_8_Default()
        {
            _point_3_2_8.PostStateMachineEvent("default");
        }

        public void Point_3_2_8_Play()
        {
            _point_3_2_8.PostStateMachineEvent("play");
        }

        public void Point_3_2_8_Static()
        {
            _point_3_2_8.PostStateMachineEvent("static");
        }

        public void Point_3_2_8_Hide()
        {
            _point_3_2_8.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Point 3_2_7 has only a Default and a Play method in this part of the class.
        /// </summary>
        public void Point_3_2_7_Default()
        {
            // Posts "default" to _point_3_2_7. This is one of the two looks that this popup can
            // send to that marker.
            _point_3_2_7.PostStateMachineEvent("default");
        }

        /// <summary>
        /// Posts "play" to point 3_2_7. Its Static and Hide looks have no method here, so only
        /// Default and Play can be set for this point.
        /// </summary>
        public void Point_3_2_7_Play()
        {
            // A caller that hides every point by calling the Hide methods in turn has no such call
            // for 3_2_7. The last event posted to this marker stays whichever of Default or Play
            // was called most recently.
            _point_3_2_7.PostStateMachineEvent("play");
        }
    }
}
