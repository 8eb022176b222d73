/*
 * Maps named method calls onto state-machine events for the elements of the map selection popup.
 * Those elements are the route points in groups 0_4, 0_3, 5_4 and 4_5, a back-to-game button, a
 * ticket counter, and directed paths between numbered areas. Every method body is a single
 * PostStateMachineEvent call on one element field with a fixed string, and no method takes input,
 * returns a value or keeps state of its own. What an element currently shows lives only in its
 * state machine, so callers choose both the event and the order of posts. The event vocabularies
 * differ by element kind: points take default, play, static and hide; the button takes default and
 * up; the ticket takes ticket_0 to ticket_4 and completed, each with a _static twin; paths take
 * default, anim and static.
 */
namespace BRITEVEX.MyDearPuppyMap.UI.View.MyDearPuppy {
    using AssetLoader;
    using Autofac;
    using Monosyne;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Newtonsoft.Json.Linq;
    using SF.Common.UI;
    using Sm.Animations;
    using BRITEVEX.Localization.API;
    using BRITEVEX.MyDearPuppyMap.UI.View.MyDearPuppy.GoalAnim;
    using BRITEVEX.MyDearPuppyMap.UI.View.MyDearPuppy.MapAnim;
    using BRITEVEX.MyDearPuppyMap.UI.View.MyDearPuppy.MapButtons;
    using BRITEVEX.MyDearPuppyMap.UI.View.MyDearPuppy.MapLayout;
    using BRITEVEX.MyDearPuppyMap.UI.View.MyDearPuppy.Ticket;
    using BRITEVEX.MyDearPuppyMap.UI.View.MyDearPuppy.Way;
    using BRITEVEX.FeatureInfo.API;
    using BRITEVEX.Utils;

    // desc: MyDearPuppyMapSelectionPopup
    public partial class MyDearPuppyMapSelectionPopup : PopupV3<bool>,  BRITEVEX.AnimationPlayer.Contracts.IAnimationPlayerLogger, IMapSelectionPopup {
    
        /// <summary>
        /// Each Point method posts one fixed event name to that point's state machine and does
        /// nothing else. The names "default", "play", "static" and "hide" have to match the event
        /// names defined in the point's animation asset. If a name has no match, this code has no
        /// check that catches it, so keep the spelling and case exactly as they are.
        /// </summary>
        public void Point_0_4_8_Play() {
            // The string goes to _point_0_4_8 unchanged. Calling this twice posts "play" twice,
            // and whether the second post replays the animation is decided by the state machine,
            // not by this method.
            _point_0_4_8.PostStateMachineEvent("play");
        }
    
        /// <summary>
        /// "static" sits beside "play" for each point, so a point can be put straight into a state
        /// without playing the animation, for example when the popup reopens over progress already
        /// earned. Callers pick between the two. Nothing here keeps track of which state a point is
        /// in.
        /// </summary>
        public void Point_0_4_8_Static() {
            // Nothing in this method waits for a running "play" animation to finish. Posting
            // "static" right after "play" leaves it to the state machine to decide what the point
            // ends up showing.
            _point_0_4_8.PostStateMachineEvent("static");
        }
    
        /// <summary>
        /// Hide does not reset the point. To show it again, the caller posts "default", "play" or
        /// "static" afterward. Whether that transition is allowed depends on the state machine
        /// asset, not on this class.
        /// </summary>
        public void Point_0_4_8_Hide() {
            // Hide targets only this point's field. Neighbouring points, the paths and the ticket
            // keep whatever they were last sent, so hiding a section of the map means calling Hide
            // on each point in it.
            _point_0_4_8.PostStateMachineEvent("hide");
        }
    
        /// <summary>
        /// The points follow the pattern area_row_index, and there is one Default, Play, Static and
        /// Hide method for each. When a point is added to the scene, its field and all four methods
        /// must be added together so the set stays complete.
        /// </summary>
        public void Point_0_4_7_Default() {
            // Posting "default" asks the point for whatever the asset defines under that name.
            // This method does not check which state the point is in before posting.
            _point_0_4_7.PostStateMachineEvent("default");
        }
    
        /// <summary>
        /// When copying one of these methods for a new point, change both the method name and the
        /// field. A copied body that still names _point_0_4_7 compiles fine but drives the wrong
        /// point.
        /// </summary>
        public void Point_0_4_7_Play() {
            _point_0_4_7.PostStateMachineEvent("play");
        }
    
        /// <summary>
        /// Nothing in this method requires a prior Play, so Static and Play on the same point act
        /// as alternatives here. Whether "static" is accepted from every state is defined in the
        /// asset.
        /// </summary>
        public void Point_0_4_7_Static() {
            _point_0_4_7.PostStateMachineEvent("static");
        }
    
        /// <summary>
        /// Hide for 0_4_7 is independent of Hide for 0_4_8. No group-wide hide exists here, so a
        /// caller hiding all of 0_4 posts to each of its points one at a time.
        /// </summary>
        public void Point_0_4_7_Hide() {
            _point_0_4_7.PostStateMachineEvent("hide");
        }
    
        /// <summary>
        /// In group 0_4 the point number is part of each method name. A caller that works from an
        /// index has to map that index to the matching named method itself.
        /// </summary>
        public void Point_0_4_6_Default() {
            _point_0_4_6.PostStateMachineEvent("default");
        }
    
        public void Point_0_4_6_Play() {
            _point_0_4_6.PostStateMachineEvent("play");
        }
    
        public void Point_0_4_6_Static() {
            _point_0_4_6.PostStateMachineEvent("static");
        }
    
        public void Point_0_4_6_Hide() {
            _point_0_4_6.PostStateMachineEvent("hide");
        }
    
        /// <summary>
        /// Every point method posts the same four literal strings. Renaming an event in the asset
        /// therefore means editing that string in every point method of every group, not just in
        /// this one.
        /// </summary>
        public void Point_0_4_5_Default() {
            _point_0_4_5.PostStateMachineEvent("default");
        }
    
        public void Point_0_4_5_Play() {
            _point_0_4_5.PostStateMachineEvent("play");
        }
    
        public void Point_0_4_5_Static() {
            _point_0_4_5.PostStateMachineEvent("static");
        }
    
        public void Point_0_4_5_Hide() {
            _point_0_4_5.PostStateMachineEvent("hide");
        }
    
        /// <summary>
        /// 0_4_4 posts exactly the same strings as its neighbours and differs only in the field it
        /// targets.
        /// </summary>
        public void Point_0_4_4_Default() {
            _point_0_4_4.PostStateMachineEvent("default");
        }
    
        public void Point_0_4_4_Play() {
            _point_0_4_4.PostStateMachineEvent("play");
        }
    
        public void Point_0_4_4_Static() {
            _point_0_4_4.PostStateMachineEvent("static");
        }
    
        public void Point_0_4_4_Hide() {
            _point_0_4_4.PostStateMachineEvent("hide");
        }
    
        public void Point_0_4_3_Default() {
            _point_0_4_3.PostStateMachineEvent("default");
        }
    
        public void Point_0_4_3_Play() {
            _point_0_4_3.PostStateMachineEvent("play");
        }
    
        public void Point_0_4_3_Static() {
            _point_0_4_3.PostStateMachineEvent("static");
        }
    
        public void Point_0_4_3_Hide() {
            _point_0_4_3.PostStateMachineEvent("hide");
        }
    
        public void Point_0_4_2_Default() {
            _point_0_4_2.PostStateMachineEvent("default");
        }
    
        public void Point_0_4_2_Play() {
            _point_0_4_2.PostStateMachineEvent("play");
        }
    
        public void Point_0_4_2_Static() {
            _point_0_4_2.PostStateMachineEvent("static");
        }
    
        public void Point_0_4_2_Hide() {
            _point_0_4_2.PostStateMachineEvent("hide");
        }
    
        /// <summary>
        /// 0_4_1 is the last 0_4 point in this file. The 0_3 methods that follow target different
        /// fields, so a 0_4 call never changes a 0_3 point, even where the indices match.
        /// </summary>
        public void Point_0_4_1_Default() {
            _point_0_4_1.PostStateMachineEvent("default");
        }
    
        public void Point_0_4_1_Play() {
            _point_0_4_1.PostStateMachineEvent("play");
        }
    
        public void Point_0_4_1_Static() {
            _point_0_4_1.PostStateMachineEvent("static");
        }
    
        public void Point_0_4_1_Hide() {
            _point_0_4_1.PostStateMachineEvent("hide");
        }
    
        /// <summary>
        /// Group 0_3 runs from 17 down to 1, while groups 5_4 and 4_5 use other orders. The methods
        /// are independent of each other, so their order in the file has no effect at runtime.
        /// </summary>
        public void Point_0_3_17_Default() {
            // 0_3 is the largest group here, with seventeen points. Point 0_3_17 and point 0_4_8
            // are unrelated fields, even though each is the first entry of its group in this file.
            _point_0_3_17.PostStateMachineEvent("default");
        }
    
        public void Point_0_3_17_Play() {
            _point_0_3_17.PostStateMachineEvent("play");
        }
    
        public void Point_0_3_17_Static() {
            _point_0_3_17.PostStateMachineEvent("static");
        }
    
        /// <summary>
        /// Like every point Hide here, this posts only to its own point. The path fields and the
        /// ticket counter keep their current states.
        /// </summary>
        public void Point_0_3_17_Hide() {
            _point_0_3_17.PostStateMachineEvent("hide");
        }
    
        public void Point_0_3_16_Default() {
            _point_0_3_16.PostStateMachineEvent("default");
        }
    
        public void Point_0_3_16_Play() {
            _point_0_3_16.PostStateMachineEvent("play");
        }
    
        public void Point_0_3_16_Static() {
            _point_0_3_16.PostStateMachineEvent("static");
        }
    
        public void Point_0_3_16_Hide() {
            _point_0_3_16.PostStateMachineEvent("hide");
        }
    
        public void Point_0_3_15_Default() {
            _point_0_3_15.PostStateMachineEvent("default");
        }
    
        public void Point_0_3_15_Play() {
            _point_0_3_15.PostStateMachineEvent("play");
        }
    
        public void Point_0_3_15_Static() {
            _point_0_3_15.PostStateMachineEvent("static");
        }
    
        public void Point_0_3_15_Hide() {
            _point_0_3_15.PostStateMachineEvent("hide");
        }
    
        public void Point_0_3_14_Default() {
            _point_0_3_14.PostStateMachineEvent("default");
        }
    
        public void Point_0_3_14_Play() {
            _point_0_3_14.PostStateMachineEvent("play");
        }
    
        public void Point_0_3_14_Static() {
            _point_0_3_14.PostStateMachineEvent("static");
        }
    
        public void Point_0_3_14_Hide() {
            _point_0_3_14.PostStateMachineEvent("hide");
        }
    
        public void Point_0_3_13_Default() {
            _point_0_3_13.PostStateMachineEvent("default");
        }
    
        public void Point_0_3_13_Play() {
            _point_0_3_13.PostStateMachineEvent("play");
        }
    
        public void Point_0_3_13_Static() {
            _point_0_3_13.PostStateMachineEvent("static");
        }
    
        public void Point_0_3_13_Hide() {
            _point_0_3_13.PostStateMachineEvent("hide");
        }
    
        /// <summary>
        /// An index such as 12 only selects which field receives the event. These methods assume
        /// the field is already assigned and perform no check of their own.
        /// </summary>
        public void Point_0_3_12_Default() {
            _point_0_3_12.PostStateMachineEvent("default");
        }
    
        public void Point_0_3_12_Play() {
            _point_0_3_12.PostStateMachineEvent("play");
        }
    
        public void Point_0_3_12_Static() {
            _point_0_3_12.PostStateMachineEvent("static");
        }
    
        public void Point_0_3_12_Hide() {
            _point_0_3_12.PostStateMachineEvent("hide");
        }
    
        public void Point_0_3_11_Default() {
            _point_0_3_11.PostStateMachineEvent("default");
        }
    
        public void Point_0_3_11_Play() {
            _point_0_3_11.PostStateMachineEvent("play");
        }
    
        public void Point_0_3_11_Static() {
            _point_0_3_11.PostStateMachineEvent("static");
        }
    
        public void Point_0_3_11_Hide() {
            _point_0_3_11.PostStateMachineEvent("hide");
        }
    
        public void Point_0_3_10_Default() {
            _point_0_3_10.PostStateMachineEvent("default");
        }
    
        public void Point_0_3_10_Play() {
            _point_0_3_10.PostStateMachineEvent("play");
        }
    
        public void Point_0_3_10_Static() {
            _point_0_3_10.PostStateMachineEvent("static");
        }
    
        public void Point_0_3_10_Hide() {
            _point_0_3_10.PostStateMachineEvent("hide");
        }
    
        public void Point_0_3_9_Default() {
            _point_0_3_9.PostStateMachineEvent("default");
        }
    
        public void Point_0_3_9_Play() {
            _point_0_3_9.PostStateMachineEvent("play");
        }
    
        public void Point_0_3_9_Static() {
            _point_0_3_9.PostStateMachineEvent("static");
        }
    
        public void Point_0_3_9_Hide() {
            _point_0_3_9.PostStateMachineEvent("hide");
        }
    
        /// <summary>
        /// A search for a point's number must include its group prefix, because the same number
        /// appears in more than one group, as in 0_4_8 and 0_3_8.
        /// </summary>
        public void Point_0_3_8_Default() {
            _point_0_3_8.PostStateMachineEvent("default");
        }
    
        public void Point_0_3_8_Play() {
            _point_0_3_8.PostStateMachineEvent("play");
        }
    
        public void Point_0_3_8_Static() {
            _point_0_3_8.PostStateMachineEvent("static");
        }
    
        public void Point_0_3_8_Hide() {
            _point_0_3_8.PostStateMachineEvent("hide");
        }
    
        public void Point_0_3_7_Default() {
            _point_0_3_7.PostStateMachineEvent("default");
        }
    
        public void Point_0_3_7_Play() {
            _point_0_3_7.PostStateMachineEvent("play");
        }
    
        public void Point_0_3_7_Static() {
            _point_0_3_7.PostStateMachineEvent("static");
        }
    
        public void Point_0_3_7_Hide() {
            _point_0_3_7.PostStateMachineEvent("hide");
        }
    
        public void Point_0_3_6_Default() {
            _point_0_3_6.PostStateMachineEvent("default");
        }
    
        public void Point_0_3_6_Play() {
            _point_0_3_6.PostStateMachineEvent("play");
        }
    
        public void Point_0_3_6_Static() {
            _point_0_3_6.PostStateMachineEvent("static");
        }
    
        public void Point_0_3_6_Hide() {
            _point_0_3_6.PostStateMachineEvent("hide");
        }
    
        public void Point_0_3_5_Default() {
            _point_0_3_5.PostStateMachineEvent("default");
        }
    
        public void Point_0_3_5_Play() {
            _point_0_3_5.PostStateMachineEvent("play");
        }
    
        public void Point_0_3_5_Static() {
            _point_0_3_5.PostStateMachineEvent("static");
        }
    
        public void Point_0_3_5_Hide() {
            _point_0_3_5.PostStateMachineEvent("hide");
        }
    
        public void Point_0_3_4_Default() {
            _point_0_3_4.PostStateMachineEvent("default");
        }
    
        public void Point_0_3_4_Play() {
            _point_0_3_4.PostStateMachineEvent("play");
        }
    
        public void Point_0_3_4_Static() {
            _point_0_3_4.PostStateMachineEvent("static");
        }
    
        public void Point_0_3_4_Hide() {
            _point_0_3_4.PostStateMachineEvent("hide");
        }
    
        public void Point_0_3_3_Default() {
            _point_0_3_3.PostStateMachineEvent("default");
        }
    
        public void Point_0_3_3_Play() {
            _point_0_3_3.PostStateMachineEvent("play");
        }
    
        public void Point_0_3_3_Static() {
            _point_0_3_3.PostStateMachineEvent("static");
        }
    
        public void Point_0_3_3_Hide() {
            _point_0_3_3.PostStateMachineEvent("hide");
        }
    
        public void Point_0_3_2_Default() {
            _point_0_3_2.PostStateMachineEvent("default");
        }
    
        public void Point_0_3_2_Play() {
            _point_0_3_2.PostStateMachineEvent("play");
        }
    
        public void Point_0_3_2_Static() {
            _point_0_3_2.PostStateMachineEvent("static");
        }
    
        public void Point_0_3_2_Hide() {
            _point_0_3_2.PostStateMachineEvent("hide");
        }
    
        /// <summary>
        /// 0_3_1 closes the 0_3 group. After it the file moves to groups 5_4 and 4_5, whose points
        /// take the same event strings.
        /// </summary>
        public void Point_0_3_1_Default() {
            _point_0_3_1.PostStateMachineEvent("default");
        }
    
        public void Point_0_3_1_Play() {
            _point_0_3_1.PostStateMachineEvent("play");
        }
    
        public void Point_0_3_1_Static() {
            _point_0_3_1.PostStateMachineEvent("static");
        }
    
        public void Point_0_3_1_Hide() {
            _point_0_3_1.PostStateMachineEvent("hide");
        }
    
        /// <summary>
        /// Points in group 5_4 count upward from 1 to 5, and points in group 4_5 count downward
        /// from 5 to 1. Both groups expose the same four events as the 0_x points.
        /// </summary>
        public void Point_5_4_1_Default() {
            // Point group 5_4 and path 5_4 share digits but are separate fields, _point_5_4_1 here
            // and _way_5_4 further down. A point call never changes the path, and a path call
            // never changes a point.
            _point_5_4_1.PostStateMachineEvent("default");
        }
    
        public void Point_5_4_1_Play() {
            _point_5_4_1.PostStateMachineEvent("play");
        }
    
        public void Point_5_4_1_Static() {
            _point_5_4_1.PostStateMachineEvent("static");
        }
    
        public void Point_5_4_1_Hide() {
            _point_5_4_1.PostStateMachineEvent("hide");
        }
    
        /// <summary>
        /// If a caller moves the highlight from 5_4_2 to 5_4_3, it posts Play to 5_4_3 only. 5_4_2
        /// keeps whatever it was last sent, because no method here updates two points at once.
        /// </summary>
        public void Point_5_4_2_Default() {
            _point_5_4_2.PostStateMachineEvent("default");
        }
    
        public void Point_5_4_2_Play() {
            _point_5_4_2.PostStateMachineEvent("play");
        }
    
        public void Point_5_4_2_Static() {
            _point_5_4_2.PostStateMachineEvent("static");
        }
    
        public void Point_5_4_2_Hide() {
            _point_5_4_2.PostStateMachineEvent("hide");
        }
    
        public void Point_5_4_3_Default() {
            _point_5_4_3.PostStateMachineEvent("default");
        }
    
        public void Point_5_4_3_Play() {
            _point_5_4_3.PostStateMachineEvent("play");
        }
    
        public void Point_5_4_3_Static() {
            _point_5_4_3.PostStateMachineEvent("static");
        }
    
        public void Point_5_4_3_Hide() {
            _point_5_4_3.PostStateMachineEvent("hide");
        }
    
        public void Point_5_4_4_Default() {
            _point_5_4_4.PostStateMachineEvent("default");
        }
    
        public void Point_5_4_4_Play() {
            _point_5_4_4.PostStateMachineEvent("play");
        }
    
        public void Point_5_4_4_Static() {
            _point_5_4_4.PostStateMachineEvent("static");
        }
    
        public void Point_5_4_4_Hide() {
            _point_5_4_4.PostStateMachineEvent("hide");
        }
    
        /// <summary>
        /// 5_4_5 ends the upward run of group 5_4. The 4_5 group that follows starts again at 5, so
        /// 5_4_5 and 4_5_5 are both valid names for different fields.
        /// </summary>
        public void Point_5_4_5_Default() {
            _point_5_4_5.PostStateMachineEvent("default");
        }
    
        public void Point_5_4_5_Play() {
            _point_5_4_5.PostStateMachineEvent("play");
        }
    
        public void Point_5_4_5_Static() {
            _point_5_4_5.PostStateMachineEvent("static");
        }
    
        public void Point_5_4_5_Hide() {
            _point_5_4_5.PostStateMachineEvent("hide");
        }
    
        /// <summary>
        /// _point_4_5_5 and _point_5_4_5 are distinct. Swapping the two group prefixes still
        /// compiles but animates the other group's point.
        /// </summary>
        public void Point_4_5_5_Default() {
            _point_4_5_5.PostStateMachineEvent("default");
        }
    
        public void Point_4_5_5_Play() {
            _point_4_5_5.PostStateMachineEvent("play");
        }
    
        public void Point_4_5_5_Static() {
            _point_4_5_5.PostStateMachineEvent("static");
        }
    
        public void Point_4_5_5_Hide() {
            _point_4_5_5.PostStateMachineEvent("hide");
        }
    
        public void Point_4_5_4_Default() {
            _point_4_5_4.PostStateMachineEvent("default");
        }
    
        public void Point_4_5_4_Play() {
            _point_4_5_4.PostStateMachineEvent("play");
        }
    
        public void Point_4_5_4_Static() {
            _point_4_5_4.PostStateMachineEvent("static");
        }
    
        public void Point_4_5_4_Hide() {
            _point_4_5_4.PostStateMachineEvent("hide");
        }
    
        public void Point_4_5_3_Default() {
            _point_4_5_3.PostStateMachineEvent("default");
        }
    
        public void Point_4_5_3_Play() {
            _point_4_5_3.PostStateMachineEvent("play");
        }
    
        public void Point_4_5_3_Static() {
            _point_4_5_3.PostStateMachineEvent("static");
        }
    
        public void Point_4_5_3_Hide() {
            _point_4_5_3.PostStateMachineEvent("hide");
        }
    
        public void Point_4_5_2_Default() {
            _point_4_5_2.PostStateMachineEvent("default");
        }
    
        public void Point_4_5_2_Play() {
            _point_4_5_2.PostStateMachineEvent("play");
        }
    
        public void Point_4_5_2_Static() {
            _point_4_5_2.PostStateMachineEvent("static");
        }
    
        public void Point_4_5_2_Hide() {
            _point_4_5_2.PostStateMachineEvent("hide");
        }
    
        /// <summary>
        /// 4_5_1 is the last point in this file. The remaining methods target the button, the
        /// ticket and the paths, each with its own set of events.
        /// </summary>
        public void Point_4_5_1_Default() {
            _point_4_5_1.PostStateMachineEvent("default");
        }
    
        public void Point_4_5_1_Play() {
            _point_4_5_1.PostStateMachineEvent("play");
        }
    
        public void Point_4_5_1_Static() {
            _point_4_5_1.PostStateMachineEvent("static");
        }
    
        public void Point_4_5_1_Hide() {
            _point_4_5_1.PostStateMachineEvent("hide");
        }
    
        /// <summary>
        /// The back-to-game button uses "up" where the points use "play" and "static". Its state
        /// machine defines a different set of events, so point event names must not be sent to it.
        /// </summary>
        public void Btn_backToGame_Default() {
            // The button uses the same word "default" as the points, but it reaches a different
            // state machine, so what it does there comes from the button's asset.
            _btn_backToGame.PostStateMachineEvent("default");
        }
    
        public void Btn_backToGame_Up() {
            // This only posts "up" to the button's state machine. Nothing in this method closes
            // the popup or sets its bool result.
            _btn_backToGame.PostStateMachineEvent("up");
        }
    
        /// <summary>
        /// The ticket counter has one state machine. Each count from 0 to 4, plus "completed", has
        /// an animated event and a "_static" event. Moving from one count to the next means posting
        /// the event for the new count. Nothing here clears the previous count first, so the order
        /// of posts is up to the caller.
        /// </summary>
        public void Ticket_Default() {
            // Default posts "default", a different event from "ticket_0". Whether the two look
            // alike is set by the ticket asset, not here.
            _ticket.PostStateMachineEvent("default");
        }
    
        public void Ticket_Ticket0() {
            // A count of 0 maps to "ticket_0". The counts in these event names run from 0 to 4 and
            // must match the asset exactly, so it is "ticket_0", not "ticket0".
            _ticket.PostStateMachineEvent("ticket_0");
        }
    
        /// <summary>
        /// Use the "_static" version to show a count without animating it. Posting "ticket_0" would
        /// replay the animation every time it is called.
        /// </summary>
        public void Ticket_Ticket0Static() {
            _ticket.PostStateMachineEvent("ticket_0_static");
        }
    
        public void Ticket_Ticket1() {
            // Every count method posts to the same _ticket field, so the last post wins. Posting
            // ticket_1 after ticket_3 asks the state machine to go back to 1, with no check here.
            _ticket.PostStateMachineEvent("ticket_1");
        }
    
        public void Ticket_Ticket1Static() {
            _ticket.PostStateMachineEvent("ticket_1_static");
        }
    
        public void Ticket_Ticket2() {
            // A count that rises from 1 to 2 while the popup is open would post Ticket_Ticket2.
            // Opening on an existing count of 2 would post Ticket_Ticket2Static. The count itself
            // comes from the caller, since this class stores none.
            _ticket.PostStateMachineEvent("ticket_2");
        }
    
        public void Ticket_Ticket2Static() {
            _ticket.PostStateMachineEvent("ticket_2_static");
        }
    
        public void Ticket_Ticket3() {
            _ticket.PostStateMachineEvent("ticket_3");
        }
    
        public void Ticket_Ticket3Static() {
            _ticket.PostStateMachineEvent("ticket_3_static");
        }
    
        public void Ticket_Ticket4() {
            _ticket.PostStateMachineEvent("ticket_4");
        }
    
        public void Ticket_Ticket4Static() {
            // The _static suffix is added to the whole event name, so the static form of ticket_4
            // is "ticket_4_static", the same pattern as every other count.
            _ticket.PostStateMachineEvent("ticket_4_static");
        }
    
        /// <summary>
        /// "completed" is a separate event, not "ticket_5". Code that builds the event name from
        /// the ticket count has to handle the final step on its own.
        /// </summary>
        public void Ticket_Completed() {
            _ticket.PostStateMachineEvent("completed");
        }
    
        public void Ticket_CompletedStatic() {
            // completed_static follows the same suffix rule as the counts and lets the finished
            // state be shown when the popup opens.
            _ticket.PostStateMachineEvent("completed_static");
        }
    
        /// <summary>
        /// Each path exists in both directions, for example 1_2 and 2_1, and each direction is its
        /// own object. Posting to 1_2 leaves 2_1 unchanged, so the caller chooses the direction
        /// that matches the move between areas.
        /// </summary>
        public void Way_1_2_Default() {
            // Default posts only to _way_1_2. To put both directions of an area pair into their
            // base state, a caller posts Default to 1_2 and to 2_1.
            _way_1_2.PostStateMachineEvent("default");
        }
    
        /// <summary>
        /// Paths use "anim" where points use "play". Sending "play" to a path is an event its state
        /// machine may not define.
        /// </summary>
        public void Way_1_2_Anim() {
            _way_1_2.PostStateMachineEvent("anim");
        }
    
        /// <summary>
        /// "static" shows the finished path without animating it. Use it for paths already
        /// travelled before the popup opened.
        /// </summary>
        public void Way_1_2_Static() {
            _way_1_2.PostStateMachineEvent("static");
        }
    
        /// <summary>
        /// 2_1 is the reverse of 1_2 and has its own field. The event set is the same, so choosing
        /// between them is only a matter of which direction the caller wants shown.
        /// </summary>
        public void Way_2_1_Default() {
            _way_2_1.PostStateMachineEvent("default");
        }
    
        public void Way_2_1_Anim() {
            _way_2_1.PostStateMachineEvent("anim");
        }
    
        public void Way_2_1_Static() {
            _way_2_1.PostStateMachineEvent("static");
        }
    
        /// <summary>
        /// 4_3 appears before 3_4 in this file, while 1_2 comes before 2_1. Which method is the
        /// reverse of which is read from the two digits, not from the order in the file.
        /// </summary>
        public void Way_4_3_Default() {
            _way_4_3.PostStateMachineEvent("default");
        }
    
        public void Way_4_3_Anim() {
            _way_4_3.PostStateMachineEvent("anim");
        }
    
        public void Way_4_3_Static() {
            _way_4_3.PostStateMachineEvent("static");
        }
    
        /// <summary>
        /// To animate a move from area 3 to area 4, a caller posts Way_3_4_Anim. Way_4_3 keeps its
        /// own state, which may still be default.
        /// </summary>
        public void Way_3_4_Default() {
            _way_3_4.PostStateMachineEvent("default");
        }
    
        public void Way_3_4_Anim() {
            _way_3_4.PostStateMachineEvent("anim");
        }
    
        public void Way_3_4_Static() {
            _way_3_4.PostStateMachineEvent("static");
        }
    
        /// <summary>
        /// Area 1 has paths to areas 2 and 5 here, and each pair uses its own fields, so making 1_2
        /// static does nothing to 1_5.
        /// </summary>
        public void Way_1_5_Default() {
            _way_1_5.PostStateMachineEvent("default");
        }
    
        public void Way_1_5_Anim() {
            _way_1_5.PostStateMachineEvent("anim");
        }
    
        public void Way_1_5_Static() {
            _way_1_5.PostStateMachineEvent("static");
        }
    
        public void Way_5_1_Default() {
            _way_5_1.PostStateMachineEvent("default");
        }
    
        public void Way_5_1_Anim() {
            _way_5_1.PostStateMachineEvent("anim");
        }
    
        public void Way_5_1_Static() {
            _way_5_1.PostStateMachineEvent("static");
        }
    
        /// <summary>
        /// No path method in this file posts "hide". A path can be sent back to default but has no
        /// hide helper of its own.
        /// </summary>
        public void Way_5_4_Default() {
            _way_5_4.PostStateMachineEvent("default");
        }
    
        public void Way_5_4_Anim() {
            _way_5_4.PostStateMachineEvent("anim");
        }
    
        public void Way_5_4_Static() {
            _way_5_4.PostStateMachineEvent("static");
        }
    
        /// <summary>
        /// The path pair 5_4 and 4_5 reuses the digits of point groups 5_4 and 4_5, but these calls
        /// reach only the _way fields.
        /// </summary>
        public void Way_4_5_Default() {
            _way_4_5.PostStateMachineEvent("default");
        }
    
        public void Way_4_5_Anim() {
            _way_4_5.PostStateMachineEvent("anim");
        }
    
        public void Way_4_5_Static() {
            _way_4_5.PostStateMachineEvent("static");
        }
    
        /// <summary>
        /// Paths that touch area 0 (0_5, 5_0, 2_0, 0_2, 3_0, 0_3) follow the same three events as
        /// the other paths.
        /// </summary>
        public void Way_0_5_Default() {
            _way_0_5.PostStateMachineEvent("default");
        }
    
        public void Way_0_5_Anim() {
            _way_0_5.PostStateMachineEvent("anim");
        }
    
        public void Way_0_5_Static() {
            _way_0_5.PostStateMachineEvent("static");
        }
    
        /// <summary>
        /// 5_0 is the reverse of 0_5. Together with 2_0, 0_2, 3_0 and 0_3, these pairs link area 0
        /// to areas 5, 2 and 3.
        /// </summary>
        public void Way_5_0_Default() {
            _way_5_0.PostStateMachineEvent("default");
        }
    
        public void Way_5_0_Anim() {
            _way_5_0.PostStateMachineEvent("anim");
        }
    
        public void Way_5_0_Static() {
            _way_5_0.PostStateMachineEvent("static");
        }
    
        public void Way_2_0_Default() {
            _way_2_0.PostStateMachineEvent("default");
        }
    
        public void Way_2_0_Anim() {
            _way_2_0.PostStateMachineEvent("anim");
        }
    
        public void Way_2_0_Static() {
            _way_2_0.PostStateMachineEvent("static");
        }
    
        /// <summary>
        /// 0_2 pairs with 2_0 above. The two are posted separately, and nothing here keeps them
        /// consistent with each other.
        /// </summary>
        public void Way_0_2_Default() {
            _way_0_2.PostStateMachineEvent("default");
        }
    
        public void Way_0_2_Anim() {
            _way_0_2.PostStateMachineEvent("anim");
        }
    
        public void Way_0_2_Static() {
            _way_0_2.PostStateMachineEvent("static");
        }
    
        public void Way_3_0_Default() {
            _way_3_0.PostStateMachineEvent("default");
        }
    
        public void Way_3_0_Anim() {
            _way_3_0.PostStateMachineEvent("anim");
        }
    
        public void Way_3_0_Static() {
            _way_3_0.PostStateMachineEvent("static");
        }
    
        /// <summary>
        /// The path 0_3 and the point group 0_3 share a label but not a field, so Way_0_3_Anim
        /// never moves any _point_0_3 point.
        /// </summary>
        public void Way_0_3_Default() {
            _way_0_3.PostStateMachineEvent("default");
        }
    
        public void Way_0_3_Anim() {
            _way_0_3.PostStateMachineEvent("anim");
        }
    
        public void Way_0_3_Static() {
            _way_0_3.PostStateMachineEvent("static");
        }
    
        /// <summary>
        /// Area 5 also connects to areas 2 and 3. With 5_1, 5_4 and 5_0 earlier, area 5 has more
        /// path pairs than any other area in this file, five in all.
        /// </summary>
        public void Way_2_5_Default() {
            _way_2_5.PostStateMachineEvent("default");
        }
    
        public void Way_2_5_Anim() {
            _way_2_5.PostStateMachineEvent("anim");
        }
    
        public void Way_2_5_Static() {
            _way_2_5.PostStateMachineEvent("static");
        }
    
        public void Way_5_2_Default() {
            _way_5_2.PostStateMachineEvent("default");
        }
    
        public void Way_5_2_Anim() {
            _way_5_2.PostStateMachineEvent("anim");
        }
    
        public void Way_5_2_Static() {
            _way_5_2.PostStateMachineEvent("static");
        }
    
        /// <summary>
        /// For example, showing a 3-to-5 path travelled before the popup opened would use
        /// Way_3_5_Static, while animating the same move now would use Way_3_5_Anim. Way_5_3 is
        /// untouched by either.
        /// </summary>
        public void Way_3_5_Default() {
            _way_3_5.PostStateMachineEvent("default");
        }
    
        public void Way_3_5_Anim() {
            _way_3_5.PostStateMachineEvent("anim");
        }
    
        public void Way_3_5_Static() {
            _way_3_5.PostStateMachineEvent("static");
        }
    
        /// <summary>
        /// 5_3 is the reverse of 3_5 and, like every path with a reverse here, keeps its own
        /// default, anim and static events.
        /// </summary>
        public void Way_5_3_Default() {
            _way_5_3.PostStateMachineEvent("default");
        }
    
        public void Way_5_3_Anim() {
            _way_5_3.PostStateMachineEvent("anim");
        }
    
        public void Way_5_3_Static() {
            _way_5_3.PostStateMachineEvent("static");
        }
    
        /// <summary>
        /// 2_3 exposes only Default, with no Anim or Static. Calling code must not expect the other
        /// two events for this path.
        /// </summary>
        public void Way_2_3_Default() {
            _way_2_3.PostStateMachineEvent("default");
        }
    }
}
