/*
 * Forwards fixed event names to the state machines of many point objects held in _point_ fields.
 * Every public method here takes no arguments, returns nothing and makes one call: it posts a
 * single lowercase literal, "default", "play", "static" or "hide", through PostStateMachineEvent
 * on the field whose suffix matches the method name. Of the points handled below, most get all
 * four wrappers, while _point_3_2_1 gets only Hide and _point_0_4_8 only Default. The methods
 * share no state and enforce no call order, so sequencing is left to the callers and to the state
 * machines that receive the events.
 */
using Monosyne.Ext;
using SF.Common.UI;
using BRITEVEX.AnimationPlayer.Contracts;

namespace BRITEVEX.MyDearPuppyMap.UI.View.MyDearPuppy
{
    public partial class MyDearPuppyMapSelectionPopup : PopupV3<bool>, IAnimationPlayerLogger, IMapSelectionPopup
    {
        /// <summary>
        /// Posts "hide" to _point_3_2_1. Among these wrappers it is the only one aimed at that
        /// point, so a caller wanting any other event for it finds no matching method below.
        /// </summary>
        public void Point_3_2_1_Hide()
        {
            _point_3_2_1.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Starts the _point_5_3_ group, whose wrappers run in ascending suffix order from 1 to 5.
        /// Each point's four methods differ only in the literal they post.
        /// </summary>
        public void Point_5_3_1_Default()
        {
            _point_5_3_1.PostStateMachineEvent("default");
        }
        /// <summary>
        /// Posts "play" without posting "default" first. These wrappers never chain events, so any
        /// lead-in state the animation depends on has to come from an earlier call made by the
        /// caller.
        /// </summary>
        public void Point_5_3_1_Play()
        {
            _point_5_3_1.PostStateMachineEvent("play");
        }
        /// <summary>
        /// Makes the same single call as Play but with "static". Choosing between the two is left
        /// to the caller, since neither method reads the point's current state.
        /// </summary>
        public void Point_5_3_1_Static()
        {
            _point_5_3_1.PostStateMachineEvent("static");
        }
        /// <summary>
        /// Posting "hide" schedules nothing afterwards. If _point_5_3_1 should be shown again, the
        /// caller must post another event itself, because no wrapper here follows up on "hide".
        /// </summary>
        public void Point_5_3_1_Hide()
        {
            _point_5_3_1.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Targets _point_5_3_2. The method name and the field suffix must stay in step: a body
        /// copied from a neighbour that still names the neighbour's field compiles without
        /// complaint and drives the wrong point.
        /// </summary>
        public void Point_5_3_2_Default()
        {
            _point_5_3_2.PostStateMachineEvent("default");
        }
        public void Point_5_3_2_Play()
        {
            _point_5_3_2.PostStateMachineEvent("play");
        }
        public void Point_5_3_2_Static()
        {
            _point_5_3_2.PostStateMachineEvent("static");
        }
        public void Point_5_3_2_Hide()
        {
            _point_5_3_2.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Wrappers for _point_5_3_3. Calling Default twice in a row posts "default" twice, since
        /// nothing here remembers or filters out repeated events.
        /// </summary>
        public void Point_5_3_3_Default()
        {
            _point_5_3_3.PostStateMachineEvent("default");
        }
        public void Point_5_3_3_Play()
        {
            _point_5_3_3.PostStateMachineEvent("play");
        }
        public void Point_5_3_3_Static()
        {
            _point_5_3_3.PostStateMachineEvent("static");
        }
        public void Point_5_3_3_Hide()
        {
            _point_5_3_3.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Wrappers for _point_5_3_4. Each returns void, so a caller gets no result telling it
        /// whether the state machine acted on the event.
        /// </summary>
        public void Point_5_3_4_Default()
        {
            _point_5_3_4.PostStateMachineEvent("default");
        }
        public void Point_5_3_4_Play()
        {
            _point_5_3_4.PostStateMachineEvent("play");
        }
        public void Point_5_3_4_Static()
        {
            _point_5_3_4.PostStateMachineEvent("static");
        }
        public void Point_5_3_4_Hide()
        {
            _point_5_3_4.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Last point of the ascending _point_5_3_ run. The next group switches to descending
        /// suffix order.
        /// </summary>
        public void Point_5_3_5_Default()
        {
            _point_5_3_5.PostStateMachineEvent("default");
        }
        public void Point_5_3_5_Play()
        {
            _point_5_3_5.PostStateMachineEvent("play");
        }
        public void Point_5_3_5_Static()
        {
            _point_5_3_5.PostStateMachineEvent("static");
        }
        public void Point_5_3_5_Hide()
        {
            _point_5_3_5.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// The _point_3_5_ group is listed from 5 down to 1. Searching by the full suffix is more
        /// dependable than counting positions when looking for a point's wrapper.
        /// </summary>
        public void Point_3_5_5_Default()
        {
            _point_3_5_5.PostStateMachineEvent("default");
        }
        /// <summary>
        /// Example: calling Point_3_5_5_Default and then Point_3_5_5_Play posts "default" and then
        /// "play" to _point_3_5_5 in call order. These wrappers add no wait between the two posts,
        /// so any queuing or blending is up to the state machine.
        /// </summary>
        public void Point_3_5_5_Play()
        {
            _point_3_5_5.PostStateMachineEvent("play");
        }
        public void Point_3_5_5_Static()
        {
            _point_3_5_5.PostStateMachineEvent("static");
        }
        public void Point_3_5_5_Hide()
        {
            _point_3_5_5.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Wrappers for _point_3_5_4, following the same four-event pattern. Adding a new kind of
        /// event means writing one more method per point, because no shared method takes the event
        /// name as a parameter.
        /// </summary>
        public void Point_3_5_4_Default()
        {
            _point_3_5_4.PostStateMachineEvent("default");
        }
        public void Point_3_5_4_Play()
        {
            _point_3_5_4.PostStateMachineEvent("play");
        }
        public void Point_3_5_4_Static()
        {
            _point_3_5_4.PostStateMachineEvent("static");
        }
        public void Point_3_5_4_Hide()
        {
            _point_3_5_4.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Wrappers for _point_3_5_3. The event names are plain string literals repeated in every
        /// method. A misspelled literal still compiles, so renaming an event means editing each
        /// matching literal by hand.
        /// </summary>
        public void Point_3_5_3_Default()
        {
            _point_3_5_3.PostStateMachineEvent("default");
        }
        public void Point_3_5_3_Play()
        {
            _point_3_5_3.PostStateMachineEvent("play");
        }
        public void Point_3_5_3_Static()
        {
            _point_3_5_3.PostStateMachineEvent("static");
        }
        public void Point_3_5_3_Hide()
        {
            _point_3_5_3.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Wrappers for _point_3_5_2. They keep the order default, play, static, hide that every
        /// four-method point below uses.
        /// </summary>
        public void Point_3_5_2_Default()
        {
            _point_3_5_2.PostStateMachineEvent("default");
        }
        public void Point_3_5_2_Play()
        {
            _point_3_5_2.PostStateMachineEvent("play");
        }
        public void Point_3_5_2_Static()
        {
            _point_3_5_2.PostStateMachineEvent("static");
        }
        public void Point_3_5_2_Hide()
        {
            _point_3_5_2.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Wrappers for _point_3_5_1, the last point of the descending _point_3_5_ run.
        /// </summary>
        public void Point_3_5_1_Default()
        {
            _point_3_5_1.PostStateMachineEvent("default");
        }
        public void Point_3_5_1_Play()
        {
            _point_3_5_1.PostStateMachineEvent("play");
        }
        public void Point_3_5_1_Static()
        {
            _point_3_5_1.PostStateMachineEvent("static");
        }
        public void Point_3_5_1_Hide()
        {
            _point_3_5_1.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// The _point_3_4_ group goes back to ascending suffix order, from 1 to 5.
        /// </summary>
        public void Point_3_4_1_Default()
        {
            _point_3_4_1.PostStateMachineEvent("default");
        }
        /// <summary>
        /// Play on _point_3_4_1 affects only that one field. No wrapper here sends to a whole
        /// group, so animating a run of points takes one call per point, in whatever order the
        /// caller picks.
        /// </summary>
        public void Point_3_4_1_Play()
        {
            _point_3_4_1.PostStateMachineEvent("play");
        }
        public void Point_3_4_1_Static()
        {
            _point_3_4_1.PostStateMachineEvent("static");
        }
        public void Point_3_4_1_Hide()
        {
            _point_3_4_1.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Wrappers for _point_3_4_2. Its Static and Hide methods are separate entry points, so a
        /// caller can post "hide" without ever having posted "static".
        /// </summary>
        public void Point_3_4_2_Default()
        {
            _point_3_4_2.PostStateMachineEvent("default");
        }
        public void Point_3_4_2_Play()
        {
            _point_3_4_2.PostStateMachineEvent("play");
        }
        public void Point_3_4_2_Static()
        {
            _point_3_4_2.PostStateMachineEvent("static");
        }
        public void Point_3_4_2_Hide()
        {
            _point_3_4_2.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Wrappers for _point_3_4_3. Like every wrapper, each body holds exactly one statement.
        /// Any guard or extra step added to one point would have to be repeated across the others
        /// to keep their behaviour alike.
        /// </summary>
        public void Point_3_4_3_Default()
        {
            _point_3_4_3.PostStateMachineEvent("default");
        }
        public void Point_3_4_3_Play()
        {
            _point_3_4_3.PostStateMachineEvent("play");
        }
        public void Point_3_4_3_Static()
        {
            _point_3_4_3.PostStateMachineEvent("static");
        }
        public void Point_3_4_3_Hide()
        {
            _point_3_4_3.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Wrappers for _point_3_4_4. The four literals match those used for every other point, so
        /// a state machine built for one point would accept the same event names from these
        /// methods.
        /// </summary>
        public void Point_3_4_4_Default()
        {
            _point_3_4_4.PostStateMachineEvent("default");
        }
        public void Point_3_4_4_Play()
        {
            _point_3_4_4.PostStateMachineEvent("play");
        }
        public void Point_3_4_4_Static()
        {
            _point_3_4_4.PostStateMachineEvent("static");
        }
        public void Point_3_4_4_Hide()
        {
            _point_3_4_4.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Wrappers for _point_3_4_5, the last point of the ascending _point_3_4_ run.
        /// </summary>
        public void Point_3_4_5_Default()
        {
            _point_3_4_5.PostStateMachineEvent("default");
        }
        public void Point_3_4_5_Play()
        {
            _point_3_4_5.PostStateMachineEvent("play");
        }
        public void Point_3_4_5_Static()
        {
            _point_3_4_5.PostStateMachineEvent("static");
        }
        public void Point_3_4_5_Hide()
        {
            _point_3_4_5.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// The _point_4_3_ group is listed from 5 down to 1, mirroring the _point_3_5_ group's
        /// order rather than that of _point_3_4_.
        /// </summary>
        public void Point_4_3_5_Default()
        {
            _point_4_3_5.PostStateMachineEvent("default");
        }
        public void Point_4_3_5_Play()
        {
            _point_4_3_5.PostStateMachineEvent("play");
        }
        public void Point_4_3_5_Static()
        {
            _point_4_3_5.PostStateMachineEvent("static");
        }
        public void Point_4_3_5_Hide()
        {
            _point_4_3_5.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Wrappers for _point_4_3_4. Posting "default" after "play" is allowed by these methods as
        /// freely as the reverse; the wrappers keep no order of their own.
        /// </summary>
        public void Point_4_3_4_Default()
        {
            _point_4_3_4.PostStateMachineEvent("default");
        }
        public void Point_4_3_4_Play()
        {
            _point_4_3_4.PostStateMachineEvent("play");
        }
        public void Point_4_3_4_Static()
        {
            _point_4_3_4.PostStateMachineEvent("static");
        }
        public void Point_4_3_4_Hide()
        {
            _point_4_3_4.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Wrappers for _point_4_3_3. Each method is public and parameterless, so it can be called
        /// from anywhere that holds the popup, with the field picked by the method's name alone.
        /// </summary>
        public void Point_4_3_3_Default()
        {
            _point_4_3_3.PostStateMachineEvent("default");
        }
        public void Point_4_3_3_Play()
        {
            _point_4_3_3.PostStateMachineEvent("play");
        }
        public void Point_4_3_3_Static()
        {
            _point_4_3_3.PostStateMachineEvent("static");
        }
        public void Point_4_3_3_Hide()
        {
            _point_4_3_3.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Wrappers for _point_4_3_2. Any change to which event a method posts has to be made in
        /// its literal, because no mapping table sits between method and event.
        /// </summary>
        public void Point_4_3_2_Default()
        {
            _point_4_3_2.PostStateMachineEvent("default");
        }
        public void Point_4_3_2_Play()
        {
            _point_4_3_2.PostStateMachineEvent("play");
        }
        public void Point_4_3_2_Static()
        {
            _point_4_3_2.PostStateMachineEvent("static");
        }
        public void Point_4_3_2_Hide()
        {
            _point_4_3_2.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Wrappers for _point_4_3_1, closing the descending _point_4_3_ run.
        /// </summary>
        public void Point_4_3_1_Default()
        {
            _point_4_3_1.PostStateMachineEvent("default");
        }
        public void Point_4_3_1_Play()
        {
            _point_4_3_1.PostStateMachineEvent("play");
        }
        public void Point_4_3_1_Static()
        {
            _point_4_3_1.PostStateMachineEvent("static");
        }
        public void Point_4_3_1_Hide()
        {
            _point_4_3_1.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Starts the _point_3_0_ group, the largest run here, going up from 1 to 17. Past 9 the
        /// suffix takes two digits in both method and field: for example, Point_3_0_10_Play posts
        /// "play" to _point_3_0_10.
        /// </summary>
        public void Point_3_0_1_Default()
        {
            _point_3_0_1.PostStateMachineEvent("default");
        }
        public void Point_3_0_1_Play()
        {
            _point_3_0_1.PostStateMachineEvent("play");
        }
        public void Point_3_0_1_Static()
        {
            _point_3_0_1.PostStateMachineEvent("static");
        }
        public void Point_3_0_1_Hide()
        {
            _point_3_0_1.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Wrappers for _point_3_0_2. Posting to this point leaves _point_3_0_1 and _point_3_0_3
        /// untouched; neighbouring points share no state through these methods.
        /// </summary>
        public void Point_3_0_2_Default()
        {
            _point_3_0_2.PostStateMachineEvent("default");
        }
        public void Point_3_0_2_Play()
        {
            _point_3_0_2.PostStateMachineEvent("play");
        }
        public void Point_3_0_2_Static()
        {
            _point_3_0_2.PostStateMachineEvent("static");
        }
        public void Point_3_0_2_Hide()
        {
            _point_3_0_2.PostStateMachineEvent("hide");
        }
        public void Point_3_0_3_Default()
        {
            _point_3_0_3.PostStateMachineEvent("default");
        }
        public void Point_3_0_3_Play()
        {
            _point_3_0_3.PostStateMachineEvent("play");
        }
        public void Point_3_0_3_Static()
        {
            _point_3_0_3.PostStateMachineEvent("static");
        }
        public void Point_3_0_3_Hide()
        {
            _point_3_0_3.PostStateMachineEvent("hide");
        }
        public void Point_3_0_4_Default()
        {
            _point_3_0_4.PostStateMachineEvent("default");
        }
        public void Point_3_0_4_Play()
        {
            _point_3_0_4.PostStateMachineEvent("play");
        }
        public void Point_3_0_4_Static()
        {
            _point_3_0_4.PostStateMachineEvent("static");
        }
        public void Point_3_0_4_Hide()
        {
            _point_3_0_4.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Wrappers for _point_3_0_5. Example: Point_3_0_5_Hide followed by Point_3_0_5_Default
        /// posts "hide" and then "default" to _point_3_0_5, and whatever follows from that pair is
        /// decided by its state machine, not by these wrappers.
        /// </summary>
        public void Point_3_0_5_Default()
        {
            _point_3_0_5.PostStateMachineEvent("default");
        }
        public void Point_3_0_5_Play()
        {
            _point_3_0_5.PostStateMachineEvent("play");
        }
        public void Point_3_0_5_Static()
        {
            _point_3_0_5.PostStateMachineEvent("static");
        }
        public void Point_3_0_5_Hide()
        {
            _point_3_0_5.PostStateMachineEvent("hide");
        }
        public void Point_3_0_6_Default()
        {
            _point_3_0_6.PostStateMachineEvent("default");
        }
        public void Point_3_0_6_Play()
        {
            _point_3_0_6.PostStateMachineEvent("play");
        }
        public void Point_3_0_6_Static()
        {
            _point_3_0_6.PostStateMachineEvent("static");
        }
        public void Point_3_0_6_Hide()
        {
            _point_3_0_6.PostStateMachineEvent("hide");
        }
        public void Point_3_0_7_Default()
        {
            _point_3_0_7.PostStateMachineEvent("default");
        }
        public void Point_3_0_7_Play()
        {
            _point_3_0_7.PostStateMachineEvent("play");
        }
        public void Point_3_0_7_Static()
        {
            _point_3_0_7.PostStateMachineEvent("static");
        }
        public void Point_3_0_7_Hide()
        {
            _point_3_0_7.PostStateMachineEvent("hide");
        }
        public void Point_3_0_8_Default()
        {
            _point_3_0_8.PostStateMachineEvent("default");
        }
        public void Point_3_0_8_Play()
        {
            _point_3_0_8.PostStateMachineEvent("play");
        }
        public void Point_3_0_8_Static()
        {
            _point_3_0_8.PostStateMachineEvent("static");
        }
        public void Point_3_0_8_Hide()
        {
            _point_3_0_8.PostStateMachineEvent("hide");
        }
        public void Point_3_0_9_Default()
        {
            _point_3_0_9.PostStateMachineEvent("default");
        }
        public void Point_3_0_9_Play()
        {
            _point_3_0_9.PostStateMachineEvent("play");
        }
        public void Point_3_0_9_Static()
        {
            _point_3_0_9.PostStateMachineEvent("static");
        }
        public void Point_3_0_9_Hide()
        {
            _point_3_0_9.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Wrappers for _point_3_0_10, the first two-digit suffix in this run. Watch that the
        /// digits in the method name and the field match exactly, since _point_3_0_1 and
        /// _point_3_0_10 differ only by the last digit.
        /// </summary>
        public void Point_3_0_10_Default()
        {
            _point_3_0_10.PostStateMachineEvent("default");
        }
        public void Point_3_0_10_Play()
        {
            _point_3_0_10.PostStateMachineEvent("play");
        }
        public void Point_3_0_10_Static()
        {
            _point_3_0_10.PostStateMachineEvent("static");
        }
        public void Point_3_0_10_Hide()
        {
            _point_3_0_10.PostStateMachineEvent("hide");
        }
        public void Point_3_0_11_Default()
        {
            _point_3_0_11.PostStateMachineEvent("default");
        }
        public void Point_3_0_11_Play()
        {
            _point_3_0_11.PostStateMachineEvent("play");
        }
        public void Point_3_0_11_Static()
        {
            _point_3_0_11.PostStateMachineEvent("static");
        }
        public void Point_3_0_11_Hide()
        {
            _point_3_0_11.PostStateMachineEvent("hide");
        }
        public void Point_3_0_12_Default()
        {
            _point_3_0_12.PostStateMachineEvent("default");
        }
        public void Point_3_0_12_Play()
        {
            _point_3_0_12.PostStateMachineEvent("play");
        }
        public void Point_3_0_12_Static()
        {
            _point_3_0_12.PostStateMachineEvent("static");
        }
        public void Point_3_0_12_Hide()
        {
            _point_3_0_12.PostStateMachineEvent("hide");
        }
        public void Point_3_0_13_Default()
        {
            _point_3_0_13.PostStateMachineEvent("default");
        }
        public void Point_3_0_13_Play()
        {
            _point_3_0_13.PostStateMachineEvent("play");
        }
        public void Point_3_0_13_Static()
        {
            _point_3_0_13.PostStateMachineEvent("static");
        }
        public void Point_3_0_13_Hide()
        {
            _point_3_0_13.PostStateMachineEvent("hide");
        }
        public void Point_3_0_14_Default()
        {
            _point_3_0_14.PostStateMachineEvent("default");
        }
        public void Point_3_0_14_Play()
        {
            _point_3_0_14.PostStateMachineEvent("play");
        }
        public void Point_3_0_14_Static()
        {
            _point_3_0_14.PostStateMachineEvent("static");
        }
        public void Point_3_0_14_Hide()
        {
            _point_3_0_14.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Wrappers for _point_3_0_15. Calling Static here posts "static" with no check of the
        /// event posted before it.
        /// </summary>
        public void Point_3_0_15_Default()
        {
            _point_3_0_15.PostStateMachineEvent("default");
        }
        public void Point_3_0_15_Play()
        {
            _point_3_0_15.PostStateMachineEvent("play");
        }
        public void Point_3_0_15_Static()
        {
            _point_3_0_15.PostStateMachineEvent("static");
        }
        public void Point_3_0_15_Hide()
        {
            _point_3_0_15.PostStateMachineEvent("hide");
        }
        public void Point_3_0_16_Default()
        {
            _point_3_0_16.PostStateMachineEvent("default");
        }
        public void Point_3_0_16_Play()
        {
            _point_3_0_16.PostStateMachineEvent("play");
        }
        public void Point_3_0_16_Static()
        {
            _point_3_0_16.PostStateMachineEvent("static");
        }
        public void Point_3_0_16_Hide()
        {
            _point_3_0_16.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Wrappers for _point_3_0_17, the highest suffix in the _point_3_0_ run.
        /// </summary>
        public void Point_3_0_17_Default()
        {
            _point_3_0_17.PostStateMachineEvent("default");
        }
        public void Point_3_0_17_Play()
        {
            _point_3_0_17.PostStateMachineEvent("play");
        }
        public void Point_3_0_17_Static()
        {
            _point_3_0_17.PostStateMachineEvent("static");
        }
        public void Point_3_0_17_Hide()
        {
            _point_3_0_17.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Starts the _point_4_0_ group, ascending from 1 to 11 with the same four wrappers per
        /// point.
        /// </summary>
        public void Point_4_0_1_Default()
        {
            _point_4_0_1.PostStateMachineEvent("default");
        }
        public void Point_4_0_1_Play()
        {
            _point_4_0_1.PostStateMachineEvent("play");
        }
        public void Point_4_0_1_Static()
        {
            _point_4_0_1.PostStateMachineEvent("static");
        }
        public void Point_4_0_1_Hide()
        {
            _point_4_0_1.PostStateMachineEvent("hide");
        }
        public void Point_4_0_2_Default()
        {
            _point_4_0_2.PostStateMachineEvent("default");
        }
        public void Point_4_0_2_Play()
        {
            _point_4_0_2.PostStateMachineEvent("play");
        }
        public void Point_4_0_2_Static()
        {
            _point_4_0_2.PostStateMachineEvent("static");
        }
        public void Point_4_0_2_Hide()
        {
            _point_4_0_2.PostStateMachineEvent("hide");
        }
        public void Point_4_0_3_Default()
        {
            _point_4_0_3.PostStateMachineEvent("default");
        }
        public void Point_4_0_3_Play()
        {
            _point_4_0_3.PostStateMachineEvent("play");
        }
        public void Point_4_0_3_Static()
        {
            _point_4_0_3.PostStateMachineEvent("static");
        }
        public void Point_4_0_3_Hide()
        {
            _point_4_0_3.PostStateMachineEvent("hide");
        }
        public void Point_4_0_4_Default()
        {
            _point_4_0_4.PostStateMachineEvent("default");
        }
        public void Point_4_0_4_Play()
        {
            _point_4_0_4.PostStateMachineEvent("play");
        }
        public void Point_4_0_4_Static()
        {
            _point_4_0_4.PostStateMachineEvent("static");
        }
        public void Point_4_0_4_Hide()
        {
            _point_4_0_4.PostStateMachineEvent("hide");
        }
        public void Point_4_0_5_Default()
        {
            _point_4_0_5.PostStateMachineEvent("default");
        }
        public void Point_4_0_5_Play()
        {
            _point_4_0_5.PostStateMachineEvent("play");
        }
        public void Point_4_0_5_Static()
        {
            _point_4_0_5.PostStateMachineEvent("static");
        }
        public void Point_4_0_5_Hide()
        {
            _point_4_0_5.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Wrappers for _point_4_0_6. As with every other point, Hide posts its event straight away
        /// and returns; nothing is queued by the popup itself.
        /// </summary>
        public void Point_4_0_6_Default()
        {
            _point_4_0_6.PostStateMachineEvent("default");
        }
        public void Point_4_0_6_Play()
        {
            _point_4_0_6.PostStateMachineEvent("play");
        }
        public void Point_4_0_6_Static()
        {
            _point_4_0_6.PostStateMachineEvent("static");
        }
        public void Point_4_0_6_Hide()
        {
            _point_4_0_6.PostStateMachineEvent("hide");
        }
        public void Point_4_0_7_Default()
        {
            _point_4_0_7.PostStateMachineEvent("default");
        }
        public void Point_4_0_7_Play()
        {
            _point_4_0_7.PostStateMachineEvent("play");
        }
        public void Point_4_0_7_Static()
        {
            _point_4_0_7.PostStateMachineEvent("static");
        }
        public void Point_4_0_7_Hide()
        {
            _point_4_0_7.PostStateMachineEvent("hide");
        }
        public void Point_4_0_8_Default()
        {
            _point_4_0_8.PostStateMachineEvent("default");
        }
        public void Point_4_0_8_Play()
        {
            _point_4_0_8.PostStateMachineEvent("play");
        }
        public void Point_4_0_8_Static()
        {
            _point_4_0_8.PostStateMachineEvent("static");
        }
        public void Point_4_0_8_Hide()
        {
            _point_4_0_8.PostStateMachineEvent("hide");
        }
        public void Point_4_0_9_Default()
        {
            _point_4_0_9.PostStateMachineEvent("default");
        }
        public void Point_4_0_9_Play()
        {
            _point_4_0_9.PostStateMachineEvent("play");
        }
        public void Point_4_0_9_Static()
        {
            _point_4_0_9.PostStateMachineEvent("static");
        }
        public void Point_4_0_9_Hide()
        {
            _point_4_0_9.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Wrappers for _point_4_0_10. Its suffix has the same two-digit layout as _point_3_0_10,
        /// so the first two numbers are what separate the two points.
        /// </summary>
        public void Point_4_0_10_Default()
        {
            _point_4_0_10.PostStateMachineEvent("default");
        }
        public void Point_4_0_10_Play()
        {
            _point_4_0_10.PostStateMachineEvent("play");
        }
        public void Point_4_0_10_Static()
        {
            _point_4_0_10.PostStateMachineEvent("static");
        }
        public void Point_4_0_10_Hide()
        {
            _point_4_0_10.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Wrappers for _point_4_0_11, the last point of the ascending _point_4_0_ run.
        /// </summary>
        public void Point_4_0_11_Default()
        {
            _point_4_0_11.PostStateMachineEvent("default");
        }
        public void Point_4_0_11_Play()
        {
            _point_4_0_11.PostStateMachineEvent("play");
        }
        public void Point_4_0_11_Static()
        {
            _point_4_0_11.PostStateMachineEvent("static");
        }
        public void Point_4_0_11_Hide()
        {
            _point_4_0_11.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// The _point_0_4_ group starts at 11 and counts down. Its suffixes reverse the first two
        /// numbers of the _point_4_0_ group, so _point_0_4_11 and _point_4_0_11 are different
        /// fields driven by different methods.
        /// </summary>
        public void Point_0_4_11_Default()
        {
            _point_0_4_11.PostStateMachineEvent("default");
        }
        public void Point_0_4_11_Play()
        {
            _point_0_4_11.PostStateMachineEvent("play");
        }
        public void Point_0_4_11_Static()
        {
            _point_0_4_11.PostStateMachineEvent("static");
        }
        public void Point_0_4_11_Hide()
        {
            _point_0_4_11.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Wrappers for _point_0_4_10. Calling Play here and Point_4_0_10_Play sends "play" to two
        /// separate fields.
        /// </summary>
        public void Point_0_4_10_Default()
        {
            _point_0_4_10.PostStateMachineEvent("default");
        }
        public void Point_0_4_10_Play()
        {
            _point_0_4_10.PostStateMachineEvent("play");
        }
        public void Point_0_4_10_Static()
        {
            _point_0_4_10.PostStateMachineEvent("static");
        }
        public void Point_0_4_10_Hide()
        {
            _point_0_4_10.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Wrappers for _point_0_4_9, the last point below that has all four methods.
        /// </summary>
        public void Point_0_4_9_Default()
        {
            _point_0_4_9.PostStateMachineEvent("default");
        }
        public void Point_0_4_9_Play()
        {
            _point_0_4_9.PostStateMachineEvent("play");
        }
        public void Point_0_4_9_Static()
        {
            _point_0_4_9.PostStateMachineEvent("static");
        }
        public void Point_0_4_9_Hide()
        {
            _point_0_4_9.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// Posts "default" to _point_0_4_8. It is the only wrapper for that point among these
        /// methods, so play, static and hide events for it have no method here.
        /// </summary>
        public void Point_0_4_8_Default()
        {
            _point_0_4_8.PostStateMachineEvent("default");
        }
    }
}
