/*
 * Gives the selection popup one public method per visual element and per named state, so callers
 * drive an element by calling a method rather than building event strings themselves. Each method
 * makes exactly one call to NodeExtensions.PostStateMachineEvent, passing one node field of the
 * class and a fixed lowercase event string, and returns nothing. The methods keep no state, read
 * no other field and call each other nowhere, so every call stands alone and the code imposes no
 * order between them. Any sequence such as default, then play, then static, then hide is decided
 * entirely by whoever calls these methods. In all there are 199 such methods: 164 for the map
 * points, 2 for the back-to-game button, 3 for the title and 30 for the four items.
 */
using Monosyne.Ext;
using SF.Common.UI;
using BRITEVEX.AnimationPlayer.Contracts;

namespace BRITEVEX.MyDearPuppyMap.UI.View.LucyCasino
{
    public partial class LucyCasinoMapSelectionPopup : PopupV3<bool>, IAnimationPlayerLogger, IMapSelectionPopup
    {
        /// <summary>
        /// Each point node gets four methods in a fixed order, Default, Play, Static and Hide,
        /// posting "default", "play", "static" and "hide". This first run covers the 3_0 points
        /// from 4 up to 17 in ascending order, which is fourteen nodes and 56 methods.
        /// </summary>
        public void Point_3_0_4_Default()
        {
            // The method name and the posted event are linked only by this string literal.
            // Renaming the method changes nothing that is posted, while editing the literal
            // changes which event the node is sent. The field is passed as it is, with no null
            // check in this method.
            NodeExtensions.PostStateMachineEvent(_point_3_0_4, "default");
        }
        /// <summary>
        /// Play targets the same node as the Default method above it. Nothing here checks the
        /// node's current state, so calling Play twice in a row posts "play" twice.
        /// </summary>
        public void Point_3_0_4_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_4, "play");
        }
        /// <summary>
        /// Static differs from Play only in the string it posts. The code marks neither one as a
        /// final step, and either can be called before or after the other.
        /// </summary>
        public void Point_3_0_4_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_4, "static");
        }
        /// <summary>
        /// Hide is the last of the four methods for this point and touches no neighbouring point.
        /// Hiding a whole route therefore takes one call per node; for this first run that is
        /// Point_3_0_4_Hide through Point_3_0_17_Hide, fourteen calls.
        /// </summary>
        public void Point_3_0_4_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_4, "hide");
        }
        /// <summary>
        /// From here each 3_0 point repeats the same four-method block, with only the number in the
        /// method names and in the field changed. When a block is copied, both must be updated
        /// together, or the new methods post to the old node.
        /// </summary>
        public void Point_3_0_5_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_5, "default");
        }
        public void Point_3_0_5_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_5, "play");
        }
        public void Point_3_0_5_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_5, "static");
        }
        public void Point_3_0_5_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_5, "hide");
        }
        /// <summary>
        /// For example, Point_3_0_6_Default passes _point_3_0_6 with "default", and its three
        /// siblings below pass the same field with "play", "static" and "hide".
        /// </summary>
        public void Point_3_0_6_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_6, "default");
        }
        public void Point_3_0_6_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_6, "play");
        }
        public void Point_3_0_6_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_6, "static");
        }
        public void Point_3_0_6_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_6, "hide");
        }
        public void Point_3_0_7_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_7, "default");
        }
        public void Point_3_0_7_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_7, "play");
        }
        public void Point_3_0_7_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_7, "static");
        }
        public void Point_3_0_7_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_7, "hide");
        }
        public void Point_3_0_8_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_8, "default");
        }
        public void Point_3_0_8_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_8, "play");
        }
        public void Point_3_0_8_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_8, "static");
        }
        public void Point_3_0_8_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_8, "hide");
        }
        public void Point_3_0_9_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_9, "default");
        }
        public void Point_3_0_9_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_9, "play");
        }
        public void Point_3_0_9_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_9, "static");
        }
        public void Point_3_0_9_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_9, "hide");
        }
        /// <summary>
        /// From 10 onward the point number has two digits, but the naming pattern is unchanged:
        /// Point_3_0_10_Play posts "play" to _point_3_0_10.
        /// </summary>
        public void Point_3_0_10_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_10, "default");
        }
        public void Point_3_0_10_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_10, "play");
        }
        public void Point_3_0_10_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_10, "static");
        }
        public void Point_3_0_10_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_10, "hide");
        }
        public void Point_3_0_11_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_11, "default");
        }
        public void Point_3_0_11_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_11, "play");
        }
        public void Point_3_0_11_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_11, "static");
        }
        public void Point_3_0_11_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_11, "hide");
        }
        /// <summary>
        /// Point 12 also exists in the 0_3 run further down. Point_3_0_12_* and Point_0_3_12_* post
        /// to two different fields, so swapping the prefixes posts to the other node.
        /// </summary>
        public void Point_3_0_12_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_12, "default");
        }
        public void Point_3_0_12_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_12, "play");
        }
        public void Point_3_0_12_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_12, "static");
        }
        public void Point_3_0_12_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_12, "hide");
        }
        public void Point_3_0_13_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_13, "default");
        }
        public void Point_3_0_13_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_13, "play");
        }
        public void Point_3_0_13_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_13, "static");
        }
        public void Point_3_0_13_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_13, "hide");
        }
        public void Point_3_0_14_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_14, "default");
        }
        public void Point_3_0_14_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_14, "play");
        }
        public void Point_3_0_14_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_14, "static");
        }
        public void Point_3_0_14_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_14, "hide");
        }
        public void Point_3_0_15_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_15, "default");
        }
        public void Point_3_0_15_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_15, "play");
        }
        public void Point_3_0_15_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_15, "static");
        }
        public void Point_3_0_15_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_15, "hide");
        }
        /// <summary>
        /// Point 16 is the second-to-last node of the ascending 3_0 run, with the same four events
        /// as every other point.
        /// </summary>
        public void Point_3_0_16_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_16, "default");
        }
        public void Point_3_0_16_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_16, "play");
        }
        public void Point_3_0_16_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_16, "static");
        }
        public void Point_3_0_16_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_16, "hide");
        }
        public void Point_3_0_17_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_17, "default");
        }
        public void Point_3_0_17_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_17, "play");
        }
        public void Point_3_0_17_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_17, "static");
        }
        /// <summary>
        /// _point_3_0_17 ends the ascending run. The next run starts again at 17 but uses the
        /// _point_0_3_ fields, which are separate fields even though they share the number.
        /// </summary>
        public void Point_3_0_17_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_3_0_17, "hide");
        }

        /// <summary>
        /// The 0_3 run lists its seventeen points in descending order, 17 down to 1, with the same
        /// four events per point. The order in which methods appear has no effect at run time, so
        /// it says nothing about the order in which points are animated; that order comes only from
        /// the order of calls.
        /// </summary>
        public void Point_0_3_17_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_17, "default");
        }
        public void Point_0_3_17_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_17, "play");
        }
        public void Point_0_3_17_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_17, "static");
        }
        public void Point_0_3_17_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_17, "hide");
        }
        /// <summary>
        /// Point_0_3_16_* follows the same pattern: each method passes _point_0_3_16 together with
        /// one of the four literals.
        /// </summary>
        public void Point_0_3_16_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_16, "default");
        }
        public void Point_0_3_16_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_16, "play");
        }
        public void Point_0_3_16_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_16, "static");
        }
        public void Point_0_3_16_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_16, "hide");
        }
        public void Point_0_3_15_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_15, "default");
        }
        public void Point_0_3_15_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_15, "play");
        }
        public void Point_0_3_15_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_15, "static");
        }
        public void Point_0_3_15_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_15, "hide");
        }
        /// <summary>
        /// Every point method in this run posts one event to one node. Showing a route from 17 down
        /// to 14 with "play", for example, takes four separate calls: Point_0_3_17_Play,
        /// Point_0_3_16_Play, Point_0_3_15_Play and Point_0_3_14_Play.
        /// </summary>
        public void Point_0_3_14_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_14, "default");
        }
        public void Point_0_3_14_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_14, "play");
        }
        public void Point_0_3_14_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_14, "static");
        }
        public void Point_0_3_14_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_14, "hide");
        }
        public void Point_0_3_13_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_13, "default");
        }
        public void Point_0_3_13_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_13, "play");
        }
        public void Point_0_3_13_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_13, "static");
        }
        public void Point_0_3_13_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_13, "hide");
        }
        public void Point_0_3_12_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_12, "default");
        }
        /// <summary>
        /// Point_0_3_12_Play passes _point_0_3_12 with "play", whereas Point_3_0_12_Play in the
        /// first run passes _point_3_0_12. The mirrored digits name different nodes.
        /// </summary>
        public void Point_0_3_12_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_12, "play");
        }
        public void Point_0_3_12_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_12, "static");
        }
        public void Point_0_3_12_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_12, "hide");
        }
        public void Point_0_3_11_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_11, "default");
        }
        public void Point_0_3_11_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_11, "play");
        }
        public void Point_0_3_11_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_11, "static");
        }
        public void Point_0_3_11_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_11, "hide");
        }
        public void Point_0_3_10_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_10, "default");
        }
        public void Point_0_3_10_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_10, "play");
        }
        public void Point_0_3_10_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_10, "static");
        }
        public void Point_0_3_10_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_10, "hide");
        }
        /// <summary>
        /// Below 10 the numbers drop to one digit, so Point_0_3_9_Static posts "static" to
        /// _point_0_3_9, with no zero padding in either the name or the field.
        /// </summary>
        public void Point_0_3_9_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_9, "default");
        }
        public void Point_0_3_9_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_9, "play");
        }
        public void Point_0_3_9_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_9, "static");
        }
        public void Point_0_3_9_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_9, "hide");
        }
        public void Point_0_3_8_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_8, "default");
        }
        public void Point_0_3_8_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_8, "play");
        }
        public void Point_0_3_8_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_8, "static");
        }
        public void Point_0_3_8_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_8, "hide");
        }
        public void Point_0_3_7_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_7, "default");
        }
        public void Point_0_3_7_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_7, "play");
        }
        public void Point_0_3_7_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_7, "static");
        }
        public void Point_0_3_7_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_7, "hide");
        }
        public void Point_0_3_6_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_6, "default");
        }
        public void Point_0_3_6_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_6, "play");
        }
        public void Point_0_3_6_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_6, "static");
        }
        public void Point_0_3_6_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_6, "hide");
        }
        /// <summary>
        /// The static and hide methods here post exactly the same literals as in the 3_0 run, so
        /// any code that handles one run's events also receives the same strings from this run.
        /// </summary>
        public void Point_0_3_5_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_5, "default");
        }
        public void Point_0_3_5_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_5, "play");
        }
        public void Point_0_3_5_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_5, "static");
        }
        public void Point_0_3_5_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_5, "hide");
        }
        public void Point_0_3_4_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_4, "default");
        }
        public void Point_0_3_4_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_4, "play");
        }
        public void Point_0_3_4_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_4, "static");
        }
        public void Point_0_3_4_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_4, "hide");
        }
        public void Point_0_3_3_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_3, "default");
        }
        public void Point_0_3_3_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_3, "play");
        }
        public void Point_0_3_3_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_3, "static");
        }
        public void Point_0_3_3_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_3, "hide");
        }
        public void Point_0_3_2_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_2, "default");
        }
        public void Point_0_3_2_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_2, "play");
        }
        public void Point_0_3_2_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_2, "static");
        }
        public void Point_0_3_2_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_2, "hide");
        }
        /// <summary>
        /// Point 1 ends the descending 0_3 run, which brings it to 68 methods in total, four for
        /// each of its seventeen nodes.
        /// </summary>
        public void Point_0_3_1_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_1, "default");
        }
        public void Point_0_3_1_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_1, "play");
        }
        public void Point_0_3_1_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_1, "static");
        }
        public void Point_0_3_1_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_0_3_1, "hide");
        }

        /// <summary>
        /// The 5_4 run covers five points, 1 to 5 in ascending order, and the 4_5 run after it
        /// covers five points, 5 down to 1, each again with default, play, static and hide. Across
        /// all four point runs that gives 14 + 17 + 5 + 5 = 41 nodes and 164 methods.
        /// </summary>
        public void Point_5_4_1_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_5_4_1, "default");
        }
        public void Point_5_4_1_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_5_4_1, "play");
        }
        public void Point_5_4_1_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_5_4_1, "static");
        }
        public void Point_5_4_1_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_5_4_1, "hide");
        }
        public void Point_5_4_2_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_5_4_2, "default");
        }
        public void Point_5_4_2_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_5_4_2, "play");
        }
        public void Point_5_4_2_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_5_4_2, "static");
        }
        public void Point_5_4_2_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_5_4_2, "hide");
        }
        /// <summary>
        /// For example, Point_5_4_3_Hide passes _point_5_4_3 with "hide" and sends nothing to the
        /// 4_5 node that has the same last digit.
        /// </summary>
        public void Point_5_4_3_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_5_4_3, "default");
        }
        public void Point_5_4_3_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_5_4_3, "play");
        }
        public void Point_5_4_3_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_5_4_3, "static");
        }
        public void Point_5_4_3_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_5_4_3, "hide");
        }
        public void Point_5_4_4_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_5_4_4, "default");
        }
        public void Point_5_4_4_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_5_4_4, "play");
        }
        public void Point_5_4_4_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_5_4_4, "static");
        }
        public void Point_5_4_4_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_5_4_4, "hide");
        }
        /// <summary>
        /// Point 5 is the last of the ascending 5_4 run. The 4_5 run that follows starts from 5
        /// again, on its own fields.
        /// </summary>
        public void Point_5_4_5_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_5_4_5, "default");
        }
        public void Point_5_4_5_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_5_4_5, "play");
        }
        public void Point_5_4_5_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_5_4_5, "static");
        }
        public void Point_5_4_5_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_5_4_5, "hide");
        }
        /// <summary>
        /// The 4_5 run mirrors the digits of the 5_4 run but uses its own fields. _point_4_5_3 and
        /// _point_5_4_3 are passed separately, and a call for one passes nothing to the other.
        /// </summary>
        public void Point_4_5_5_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_4_5_5, "default");
        }
        public void Point_4_5_5_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_4_5_5, "play");
        }
        public void Point_4_5_5_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_4_5_5, "static");
        }
        public void Point_4_5_5_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_4_5_5, "hide");
        }
        public void Point_4_5_4_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_4_5_4, "default");
        }
        public void Point_4_5_4_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_4_5_4, "play");
        }
        public void Point_4_5_4_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_4_5_4, "static");
        }
        public void Point_4_5_4_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_4_5_4, "hide");
        }
        /// <summary>
        /// As in every point block, the four methods differ only in the literal they post, and they
        /// can be called in any order the caller chooses.
        /// </summary>
        public void Point_4_5_3_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_4_5_3, "default");
        }
        public void Point_4_5_3_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_4_5_3, "play");
        }
        public void Point_4_5_3_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_4_5_3, "static");
        }
        public void Point_4_5_3_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_4_5_3, "hide");
        }
        public void Point_4_5_2_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_4_5_2, "default");
        }
        public void Point_4_5_2_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_4_5_2, "play");
        }
        public void Point_4_5_2_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_4_5_2, "static");
        }
        public void Point_4_5_2_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_4_5_2, "hide");
        }
        /// <summary>
        /// Point 1 ends the descending 4_5 run and with it all the point methods in the class. The
        /// methods after this target the button, the title and the items.
        /// </summary>
        public void Point_4_5_1_Default()
        {
            NodeExtensions.PostStateMachineEvent(_point_4_5_1, "default");
        }
        public void Point_4_5_1_Play()
        {
            NodeExtensions.PostStateMachineEvent(_point_4_5_1, "play");
        }
        public void Point_4_5_1_Static()
        {
            NodeExtensions.PostStateMachineEvent(_point_4_5_1, "static");
        }
        public void Point_4_5_1_Hide()
        {
            NodeExtensions.PostStateMachineEvent(_point_4_5_1, "hide");
        }

        /// <summary>
        /// The back-to-game button has only two methods, posting "default" and "up". It has no
        /// play, static or hide method, so the point-style sequence does not apply to it.
        /// </summary>
        public void Btn_backToGame_Default()
        {
            NodeExtensions.PostStateMachineEvent(_btn_backToGame, "default");
        }
        /// <summary>
        /// Up only posts "up" to _btn_backToGame. It runs no back-to-game action and reads no input
        /// itself.
        /// </summary>
        public void Btn_backToGame_Up()
        {
            NodeExtensions.PostStateMachineEvent(_btn_backToGame, "up");
        }

        /// <summary>
        /// The title node takes three events, "default", "play" and "static", each posted once per
        /// call with no check of the title's current state.
        /// </summary>
        public void Title_Default()
        {
            NodeExtensions.PostStateMachineEvent(_title, "default");
        }
        public void Title_Play()
        {
            NodeExtensions.PostStateMachineEvent(_title, "play");
        }
        /// <summary>
        /// Title_Static posts "static" to _title. The title has no hide method in this class, so
        /// these methods cannot send it a "hide" event.
        /// </summary>
        public void Title_Static()
        {
            NodeExtensions.PostStateMachineEvent(_title, "static");
        }

        /// <summary>
        /// Each item node has event pairs with the suffixes _0 and _1 for up, anim and dis, plus
        /// "win" and "collecting". The method names leave out the underscore: Item_1_Up0 posts
        /// "up_0", so a new method must put the underscore into the string even though its name has
        /// none.
        /// </summary>
        public void Item_1_Up0()
        {
            NodeExtensions.PostStateMachineEvent(_item_1, "up_0");
        }
        public void Item_1_Up1()
        {
            NodeExtensions.PostStateMachineEvent(_item_1, "up_1");
        }
        /// <summary>
        /// Anim0 and Anim1 post "anim_0" and "anim_1" to the same _item_1 node. Nothing here picks
        /// a suffix from a stored value, so the caller decides which variant is sent.
        /// </summary>
        public void Item_1_Anim0()
        {
            NodeExtensions.PostStateMachineEvent(_item_1, "anim_0");
        }
        public void Item_1_Anim1()
        {
            NodeExtensions.PostStateMachineEvent(_item_1, "anim_1");
        }
        /// <summary>
        /// Dis0 and Dis1 follow the same pairing and post "dis_0" and "dis_1" to _item_1, by the
        /// same literal-only link as the other item methods.
        /// </summary>
        public void Item_1_Dis0()
        {
            NodeExtensions.PostStateMachineEvent(_item_1, "dis_0");
        }
        public void Item_1_Dis1()
        {
            NodeExtensions.PostStateMachineEvent(_item_1, "dis_1");
        }
        /// <summary>
        /// Win and Collecting are two more events on _item_1, with no suffix. The code enforces no
        /// order between them and the other item events, so a "collecting" call made before "win"
        /// is posted just the same.
        /// </summary>
        public void Item_1_Win()
        {
            NodeExtensions.PostStateMachineEvent(_item_1, "win");
        }
        public void Item_1_Collecting()
        {
            NodeExtensions.PostStateMachineEvent(_item_1, "collecting");
        }

        /// <summary>
        /// Item_2 repeats the _item_1 block exactly: eight methods posting the same strings in the
        /// same order, but to _item_2.
        /// </summary>
        public void Item_2_Up0()
        {
            NodeExtensions.PostStateMachineEvent(_item_2, "up_0");
        }
        public void Item_2_Up1()
        {
            NodeExtensions.PostStateMachineEvent(_item_2, "up_1");
        }
        public void Item_2_Anim0()
        {
            NodeExtensions.PostStateMachineEvent(_item_2, "anim_0");
        }
        public void Item_2_Anim1()
        {
            NodeExtensions.PostStateMachineEvent(_item_2, "anim_1");
        }
        /// <summary>
        /// Item_2_Dis0 posts "dis_0" to _item_2 only. Sending the same event to several items takes
        /// one call per item; for items 1 to 3 that is Item_1_Dis0, Item_2_Dis0 and Item_3_Dis0.
        /// </summary>
        public void Item_2_Dis0()
        {
            NodeExtensions.PostStateMachineEvent(_item_2, "dis_0");
        }
        public void Item_2_Dis1()
        {
            NodeExtensions.PostStateMachineEvent(_item_2, "dis_1");
        }
        public void Item_2_Win()
        {
            NodeExtensions.PostStateMachineEvent(_item_2, "win");
        }
        public void Item_2_Collecting()
        {
            NodeExtensions.PostStateMachineEvent(_item_2, "collecting");
        }

        /// <summary>
        /// Item_3 is the third identical eight-method block, with every call aimed at _item_3.
        /// </summary>
        public void Item_3_Up0()
        {
            NodeExtensions.PostStateMachineEvent(_item_3, "up_0");
        }
        public void Item_3_Up1()
        {
            NodeExtensions.PostStateMachineEvent(_item_3, "up_1");
        }
        public void Item_3_Anim0()
        {
            NodeExtensions.PostStateMachineEvent(_item_3, "anim_0");
        }
        public void Item_3_Anim1()
        {
            NodeExtensions.PostStateMachineEvent(_item_3, "anim_1");
        }
        public void Item_3_Dis0()
        {
            NodeExtensions.PostStateMachineEvent(_item_3, "dis_0");
        }
        public void Item_3_Dis1()
        {
            NodeExtensions.PostStateMachineEvent(_item_3, "dis_1");
        }
        /// <summary>
        /// Item_3_Win posts "win" to _item_3 alone. No method in this class posts one event to
        /// several items at once.
        /// </summary>
        public void Item_3_Win()
        {
            NodeExtensions.PostStateMachineEvent(_item_3, "win");
        }
        public void Item_3_Collecting()
        {
            NodeExtensions.PostStateMachineEvent(_item_3, "collecting");
        }

        /// <summary>
        /// Item_4 has six methods, the up, anim and dis pairs, posting "up_0" through "dis_1" to
        /// _item_4. Across the four items that is 8 + 8 + 8 + 6 = 30 item methods.
        /// </summary>
        public void Item_4_Up0()
        {
            NodeExtensions.PostStateMachineEvent(_item_4, "up_0");
        }
        public void Item_4_Up1()
        {
            NodeExtensions.PostStateMachineEvent(_item_4, "up_1");
        }
        public void Item_4_Anim0()
        {
            NodeExtensions.PostStateMachineEvent(_item_4, "anim_0");
        }
        /// <summary>
        /// Item_4_Anim1 posts "anim_1" to _item_4 with the same underscore rule as the other items:
        /// the name says Anim1 and the literal says anim_1.
        /// </summary>
        public void Item_4_Anim1()
        {
            NodeExtensions.PostStateMachineEvent(_item_4, "anim_1");
        }
        public void Item_4_Dis0()
        {
            NodeExtensions.PostStateMachineEvent(_item_4, "dis_0");
        }
        public void Item_4_Dis1()
        {
            NodeExtensions.PostStateMachineEvent(_item_4, "dis_1");
        }
    }
}
