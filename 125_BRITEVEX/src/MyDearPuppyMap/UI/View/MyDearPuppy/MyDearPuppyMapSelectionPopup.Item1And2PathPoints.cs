/*
 * Drives the point animations of this map selection popup by sending one fixed event name to the
 * state machine of one point field per call. The method name picks both the target and the state:
 * Point_2_3_7_Play posts "play" to _point_2_3_7, and the other states are default, static and
 * hide. There are 52 point fields in eight numbered series; most points get all four methods, but
 * Point_2_0_5 has no default method and Point_3_2_1 has no hide method. The methods hold no state
 * and return nothing, so the order of events, such as default before play, is left to the caller
 * and to what each state machine accepts.
 */
using BRITEVEX.AnimationPlayer;
using BRITEVEX.AnimationPlayer.Contracts;
using Autofac;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene;
using Monosyne.Utils;
using SF.Common.Extensions;
using SF.Common.UI;
using BRITEVEX.MyDearPuppyMap.Api;
using BRITEVEX.Shared;
using BRITEVEX.Tutorial.Elements;
using BRITEVEX.Tutorial.FeaturesSequence;
using Newtonsoft.Json;

namespace BRITEVEX.MyDearPuppyMap.UI.View.MyDearPuppy
{
    public partial class MyDearPuppyMapSelectionPopup : PopupV3<bool>, IAnimationPlayerLogger, IMapSelectionPopup
    {
        #region Point_2_0_5

        /// <summary>
        /// Only play, static and hide can be sent to _point_2_0_5 through these methods; every
        /// other point in the 2_0 series also has a default method.
        /// </summary>
        public void Point_2_0_5_Play()
        {
            // The @ prefix makes this a verbatim string, which is the same as a plain literal here
            // because the text has no backslash or quote. Each method spells its event name
            // separately, so renaming an event means editing every matching literal in this class,
            // not just one constant.
            _point_2_0_5.PostStateMachineEvent(@"play");
        }

        public void Point_2_0_5_Static()
        {
            _point_2_0_5.PostStateMachineEvent(@"static");
        }

        public void Point_2_0_5_Hide()
        {
            // Nothing here records that hide was sent, so a later call to a sibling method such as
            // Point_2_0_5_Play is posted straight away without any check of the point's current
            // state.
            _point_2_0_5.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_2_0_4

        /// <summary>
        /// The 2_0 series is declared in descending order, 5 down to 1. Order of declaration has no
        /// effect at run time, because each method stands alone and touches only its own field.
        /// </summary>
        public void Point_2_0_4_Default()
        {
            // Sending default to one point leaves every other point unchanged. Resetting the whole
            // 2_0 series therefore takes five separate calls, one per field from _point_2_0_1 to
            // _point_2_0_5, and Point_2_0_5 has no default method to call.
            _point_2_0_4.PostStateMachineEvent(@"default");
        }

        public void Point_2_0_4_Play()
        {
            _point_2_0_4.PostStateMachineEvent(@"play");
        }

        public void Point_2_0_4_Static()
        {
            _point_2_0_4.PostStateMachineEvent(@"static");
        }

        public void Point_2_0_4_Hide()
        {
            _point_2_0_4.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_2_0_3

        public void Point_2_0_3_Default()
        {
            _point_2_0_3.PostStateMachineEvent(@"default");
        }

        public void Point_2_0_3_Play()
        {
            _point_2_0_3.PostStateMachineEvent(@"play");
        }

        public void Point_2_0_3_Static()
        {
            _point_2_0_3.PostStateMachineEvent(@"static");
        }

        public void Point_2_0_3_Hide()
        {
            _point_2_0_3.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_2_0_2

        public void Point_2_0_2_Default()
        {
            _point_2_0_2.PostStateMachineEvent(@"default");
        }

        public void Point_2_0_2_Play()
        {
            _point_2_0_2.PostStateMachineEvent(@"play");
        }

        public void Point_2_0_2_Static()
        {
            _point_2_0_2.PostStateMachineEvent(@"static");
        }

        public void Point_2_0_2_Hide()
        {
            _point_2_0_2.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_2_0_1

        /// <summary>
        /// The last group of the 2_0 series targets _point_2_0_1. Like each group below, it offers
        /// the full set of four events.
        /// </summary>
        public void Point_2_0_1_Default()
        {
            _point_2_0_1.PostStateMachineEvent(@"default");
        }

        public void Point_2_0_1_Play()
        {
            _point_2_0_1.PostStateMachineEvent(@"play");
        }

        public void Point_2_0_1_Static()
        {
            _point_2_0_1.PostStateMachineEvent(@"static");
        }

        public void Point_2_0_1_Hide()
        {
            _point_2_0_1.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_5_1_5

        /// <summary>
        /// The 5_1 series also counts down from 5 to 1. Its fields are separate from the 2_0 series
        /// even where the last number matches: Point_5_1_3_Play touches only _point_5_1_3 and
        /// leaves _point_2_0_3 alone.
        /// </summary>
        public void Point_5_1_5_Default()
        {
            _point_5_1_5.PostStateMachineEvent(@"default");
        }

        public void Point_5_1_5_Play()
        {
            _point_5_1_5.PostStateMachineEvent(@"play");
        }

        public void Point_5_1_5_Static()
        {
            _point_5_1_5.PostStateMachineEvent(@"static");
        }

        public void Point_5_1_5_Hide()
        {
            _point_5_1_5.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_5_1_4

        public void Point_5_1_4_Default()
        {
            _point_5_1_4.PostStateMachineEvent(@"default");
        }

        /// <summary>
        /// Play, like every event in this class, is only forwarded. Whatever follows it, such as a
        /// later move to static, happens only if the caller posts that event with another call.
        /// </summary>
        public void Point_5_1_4_Play()
        {
            _point_5_1_4.PostStateMachineEvent(@"play");
        }

        public void Point_5_1_4_Static()
        {
            _point_5_1_4.PostStateMachineEvent(@"static");
        }

        public void Point_5_1_4_Hide()
        {
            _point_5_1_4.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_5_1_3

        public void Point_5_1_3_Default()
        {
            _point_5_1_3.PostStateMachineEvent(@"default");
        }

        public void Point_5_1_3_Play()
        {
            _point_5_1_3.PostStateMachineEvent(@"play");
        }

        public void Point_5_1_3_Static()
        {
            _point_5_1_3.PostStateMachineEvent(@"static");
        }

        public void Point_5_1_3_Hide()
        {
            _point_5_1_3.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_5_1_2

        public void Point_5_1_2_Default()
        {
            _point_5_1_2.PostStateMachineEvent(@"default");
        }

        public void Point_5_1_2_Play()
        {
            _point_5_1_2.PostStateMachineEvent(@"play");
        }

        public void Point_5_1_2_Static()
        {
            _point_5_1_2.PostStateMachineEvent(@"static");
        }

        public void Point_5_1_2_Hide()
        {
            _point_5_1_2.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_5_1_1

        /// <summary>
        /// This group closes the 5_1 series. Callers that step along the series from 5 to 1 end on
        /// these four methods.
        /// </summary>
        public void Point_5_1_1_Default()
        {
            _point_5_1_1.PostStateMachineEvent(@"default");
        }

        public void Point_5_1_1_Play()
        {
            _point_5_1_1.PostStateMachineEvent(@"play");
        }

        public void Point_5_1_1_Static()
        {
            _point_5_1_1.PostStateMachineEvent(@"static");
        }

        public void Point_5_1_1_Hide()
        {
            _point_5_1_1.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_1_2_1

        /// <summary>
        /// The 1_2 series is declared in ascending order, 1 to 5, while the 2_1 series below runs 5
        /// to 1. The two series use separate fields, so Point_1_2_3_Play and Point_2_1_3_Play
        /// change two different points and both must be called to animate both.
        /// </summary>
        public void Point_1_2_1_Default()
        {
            _point_1_2_1.PostStateMachineEvent(@"default");
        }

        public void Point_1_2_1_Play()
        {
            _point_1_2_1.PostStateMachineEvent(@"play");
        }

        public void Point_1_2_1_Static()
        {
            _point_1_2_1.PostStateMachineEvent(@"static");
        }

        public void Point_1_2_1_Hide()
        {
            _point_1_2_1.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_1_2_2

        public void Point_1_2_2_Default()
        {
            _point_1_2_2.PostStateMachineEvent(@"default");
        }

        /// <summary>
        /// Posting play here affects only _point_1_2_2. Any sequencing across neighbouring points,
        /// such as playing 1_2_1 before 1_2_2, has to be arranged by the caller.
        /// </summary>
        public void Point_1_2_2_Play()
        {
            _point_1_2_2.PostStateMachineEvent(@"play");
        }

        public void Point_1_2_2_Static()
        {
            _point_1_2_2.PostStateMachineEvent(@"static");
        }

        public void Point_1_2_2_Hide()
        {
            _point_1_2_2.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_1_2_3

        public void Point_1_2_3_Default()
        {
            _point_1_2_3.PostStateMachineEvent(@"default");
        }

        public void Point_1_2_3_Play()
        {
            _point_1_2_3.PostStateMachineEvent(@"play");
        }

        public void Point_1_2_3_Static()
        {
            _point_1_2_3.PostStateMachineEvent(@"static");
        }

        public void Point_1_2_3_Hide()
        {
            _point_1_2_3.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_1_2_4

        public void Point_1_2_4_Default()
        {
            _point_1_2_4.PostStateMachineEvent(@"default");
        }

        public void Point_1_2_4_Play()
        {
            _point_1_2_4.PostStateMachineEvent(@"play");
        }

        public void Point_1_2_4_Static()
        {
            _point_1_2_4.PostStateMachineEvent(@"static");
        }

        public void Point_1_2_4_Hide()
        {
            _point_1_2_4.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_1_2_5

        /// <summary>
        /// This group ends the ascending 1_2 series at index 5. The next region starts the 2_1
        /// series at the same index and counts down.
        /// </summary>
        public void Point_1_2_5_Default()
        {
            _point_1_2_5.PostStateMachineEvent(@"default");
        }

        public void Point_1_2_5_Play()
        {
            _point_1_2_5.PostStateMachineEvent(@"play");
        }

        public void Point_1_2_5_Static()
        {
            _point_1_2_5.PostStateMachineEvent(@"static");
        }

        public void Point_1_2_5_Hide()
        {
            _point_1_2_5.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_2_1_5

        /// <summary>
        /// The 2_1 series mirrors the 1_2 numbering in reverse, 5 to 1. The method names differ
        /// only in the order of the first two numbers, so it is easy to pick the wrong one:
        /// Point_2_1_5_Hide hides _point_2_1_5, not _point_1_2_5.
        /// </summary>
        public void Point_2_1_5_Default()
        {
            _point_2_1_5.PostStateMachineEvent(@"default");
        }

        public void Point_2_1_5_Play()
        {
            _point_2_1_5.PostStateMachineEvent(@"play");
        }

        public void Point_2_1_5_Static()
        {
            _point_2_1_5.PostStateMachineEvent(@"static");
        }

        public void Point_2_1_5_Hide()
        {
            _point_2_1_5.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_2_1_4

        public void Point_2_1_4_Default()
        {
            _point_2_1_4.PostStateMachineEvent(@"default");
        }

        public void Point_2_1_4_Play()
        {
            _point_2_1_4.PostStateMachineEvent(@"play");
        }

        /// <summary>
        /// Static is sent as its own event. Because these methods keep no record of the previous
        /// event, a static call is posted even if the point was never sent play.
        /// </summary>
        public void Point_2_1_4_Static()
        {
            _point_2_1_4.PostStateMachineEvent(@"static");
        }

        public void Point_2_1_4_Hide()
        {
            _point_2_1_4.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_2_1_3

        public void Point_2_1_3_Default()
        {
            _point_2_1_3.PostStateMachineEvent(@"default");
        }

        public void Point_2_1_3_Play()
        {
            _point_2_1_3.PostStateMachineEvent(@"play");
        }

        public void Point_2_1_3_Static()
        {
            _point_2_1_3.PostStateMachineEvent(@"static");
        }

        public void Point_2_1_3_Hide()
        {
            _point_2_1_3.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_2_1_2

        public void Point_2_1_2_Default()
        {
            _point_2_1_2.PostStateMachineEvent(@"default");
        }

        public void Point_2_1_2_Play()
        {
            _point_2_1_2.PostStateMachineEvent(@"play");
        }

        public void Point_2_1_2_Static()
        {
            _point_2_1_2.PostStateMachineEvent(@"static");
        }

        public void Point_2_1_2_Hide()
        {
            _point_2_1_2.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_2_1_1

        /// <summary>
        /// This group closes the 2_1 series on _point_2_1_1 with the usual four events.
        /// </summary>
        public void Point_2_1_1_Default()
        {
            _point_2_1_1.PostStateMachineEvent(@"default");
        }

        public void Point_2_1_1_Play()
        {
            _point_2_1_1.PostStateMachineEvent(@"play");
        }

        public void Point_2_1_1_Static()
        {
            _point_2_1_1.PostStateMachineEvent(@"static");
        }

        public void Point_2_1_1_Hide()
        {
            _point_2_1_1.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_2_5_1

        /// <summary>
        /// The 2_5 series runs upward from 1 to 5, and its counterpart 5_2 below runs downward. As
        /// with the 1_2 and 2_1 pair, the fields are distinct, so each series has to be driven on
        /// its own.
        /// </summary>
        public void Point_2_5_1_Default()
        {
            _point_2_5_1.PostStateMachineEvent(@"default");
        }

        public void Point_2_5_1_Play()
        {
            _point_2_5_1.PostStateMachineEvent(@"play");
        }

        public void Point_2_5_1_Static()
        {
            _point_2_5_1.PostStateMachineEvent(@"static");
        }

        public void Point_2_5_1_Hide()
        {
            _point_2_5_1.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_2_5_2

        public void Point_2_5_2_Default()
        {
            _point_2_5_2.PostStateMachineEvent(@"default");
        }

        public void Point_2_5_2_Play()
        {
            _point_2_5_2.PostStateMachineEvent(@"play");
        }

        public void Point_2_5_2_Static()
        {
            _point_2_5_2.PostStateMachineEvent(@"static");
        }

        public void Point_2_5_2_Hide()
        {
            _point_2_5_2.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_2_5_3

        public void Point_2_5_3_Default()
        {
            _point_2_5_3.PostStateMachineEvent(@"default");
        }

        public void Point_2_5_3_Play()
        {
            _point_2_5_3.PostStateMachineEvent(@"play");
        }

        public void Point_2_5_3_Static()
        {
            _point_2_5_3.PostStateMachineEvent(@"static");
        }

        /// <summary>
        /// Hide for _point_2_5_3 is posted without touching _point_2_5_2 or _point_2_5_4. Hiding a
        /// run of points takes one call per field.
        /// </summary>
        public void Point_2_5_3_Hide()
        {
            _point_2_5_3.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_2_5_4

        public void Point_2_5_4_Default()
        {
            _point_2_5_4.PostStateMachineEvent(@"default");
        }

        public void Point_2_5_4_Play()
        {
            _point_2_5_4.PostStateMachineEvent(@"play");
        }

        public void Point_2_5_4_Static()
        {
            _point_2_5_4.PostStateMachineEvent(@"static");
        }

        public void Point_2_5_4_Hide()
        {
            _point_2_5_4.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_2_5_5

        /// <summary>
        /// This group ends the 2_5 series at index 5, the same index where the 5_2 series below
        /// begins.
        /// </summary>
        public void Point_2_5_5_Default()
        {
            _point_2_5_5.PostStateMachineEvent(@"default");
        }

        public void Point_2_5_5_Play()
        {
            _point_2_5_5.PostStateMachineEvent(@"play");
        }

        public void Point_2_5_5_Static()
        {
            _point_2_5_5.PostStateMachineEvent(@"static");
        }

        public void Point_2_5_5_Hide()
        {
            _point_2_5_5.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_5_2_5

        /// <summary>
        /// The 5_2 series counts down from 5 to 1. For example, stepping from Point_5_2_5_Play to
        /// Point_5_2_1_Play posts play to five fields in turn, one call each.
        /// </summary>
        public void Point_5_2_5_Default()
        {
            _point_5_2_5.PostStateMachineEvent(@"default");
        }

        public void Point_5_2_5_Play()
        {
            _point_5_2_5.PostStateMachineEvent(@"play");
        }

        public void Point_5_2_5_Static()
        {
            _point_5_2_5.PostStateMachineEvent(@"static");
        }

        public void Point_5_2_5_Hide()
        {
            _point_5_2_5.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_5_2_4

        public void Point_5_2_4_Default()
        {
            _point_5_2_4.PostStateMachineEvent(@"default");
        }

        public void Point_5_2_4_Play()
        {
            _point_5_2_4.PostStateMachineEvent(@"play");
        }

        public void Point_5_2_4_Static()
        {
            _point_5_2_4.PostStateMachineEvent(@"static");
        }

        public void Point_5_2_4_Hide()
        {
            _point_5_2_4.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_5_2_3

        public void Point_5_2_3_Default()
        {
            _point_5_2_3.PostStateMachineEvent(@"default");
        }

        public void Point_5_2_3_Play()
        {
            _point_5_2_3.PostStateMachineEvent(@"play");
        }

        public void Point_5_2_3_Static()
        {
            _point_5_2_3.PostStateMachineEvent(@"static");
        }

        public void Point_5_2_3_Hide()
        {
            _point_5_2_3.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_5_2_2

        public void Point_5_2_2_Default()
        {
            _point_5_2_2.PostStateMachineEvent(@"default");
        }

        public void Point_5_2_2_Play()
        {
            _point_5_2_2.PostStateMachineEvent(@"play");
        }

        public void Point_5_2_2_Static()
        {
            _point_5_2_2.PostStateMachineEvent(@"static");
        }

        public void Point_5_2_2_Hide()
        {
            _point_5_2_2.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_5_2_1

        /// <summary>
        /// This group ends the 5_2 series on _point_5_2_1 and offers all four events.
        /// </summary>
        public void Point_5_2_1_Default()
        {
            _point_5_2_1.PostStateMachineEvent(@"default");
        }

        public void Point_5_2_1_Play()
        {
            _point_5_2_1.PostStateMachineEvent(@"play");
        }

        public void Point_5_2_1_Static()
        {
            _point_5_2_1.PostStateMachineEvent(@"static");
        }

        public void Point_5_2_1_Hide()
        {
            _point_5_2_1.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_2_3_1

        /// <summary>
        /// The 2_3 series is the longest here: 11 fields from _point_2_3_1 to _point_2_3_11, each
        /// with four methods, for 44 methods in all. Indices above 9 keep the same scheme, so the
        /// tenth point is Point_2_3_10 and not a padded name such as Point_2_3_010.
        /// </summary>
        public void Point_2_3_1_Default()
        {
            _point_2_3_1.PostStateMachineEvent(@"default");
        }

        public void Point_2_3_1_Play()
        {
            _point_2_3_1.PostStateMachineEvent(@"play");
        }

        public void Point_2_3_1_Static()
        {
            _point_2_3_1.PostStateMachineEvent(@"static");
        }

        public void Point_2_3_1_Hide()
        {
            _point_2_3_1.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_2_3_2

        public void Point_2_3_2_Default()
        {
            _point_2_3_2.PostStateMachineEvent(@"default");
        }

        public void Point_2_3_2_Play()
        {
            _point_2_3_2.PostStateMachineEvent(@"play");
        }

        public void Point_2_3_2_Static()
        {
            _point_2_3_2.PostStateMachineEvent(@"static");
        }

        public void Point_2_3_2_Hide()
        {
            _point_2_3_2.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_2_3_3

        public void Point_2_3_3_Default()
        {
            _point_2_3_3.PostStateMachineEvent(@"default");
        }

        public void Point_2_3_3_Play()
        {
            _point_2_3_3.PostStateMachineEvent(@"play");
        }

        public void Point_2_3_3_Static()
        {
            _point_2_3_3.PostStateMachineEvent(@"static");
        }

        public void Point_2_3_3_Hide()
        {
            _point_2_3_3.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_2_3_4

        public void Point_2_3_4_Default()
        {
            _point_2_3_4.PostStateMachineEvent(@"default");
        }

        public void Point_2_3_4_Play()
        {
            _point_2_3_4.PostStateMachineEvent(@"play");
        }

        public void Point_2_3_4_Static()
        {
            _point_2_3_4.PostStateMachineEvent(@"static");
        }

        public void Point_2_3_4_Hide()
        {
            _point_2_3_4.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_2_3_5

        public void Point_2_3_5_Default()
        {
            _point_2_3_5.PostStateMachineEvent(@"default");
        }

        public void Point_2_3_5_Play()
        {
            _point_2_3_5.PostStateMachineEvent(@"play");
        }

        public void Point_2_3_5_Static()
        {
            _point_2_3_5.PostStateMachineEvent(@"static");
        }

        public void Point_2_3_5_Hide()
        {
            _point_2_3_5.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_2_3_6

        /// <summary>
        /// From index 6 on, the 2_3 and 3_2 series have no counterpart in the five-point series
        /// above. Only these two series reach indices 6 to 11.
        /// </summary>
        public void Point_2_3_6_Default()
        {
            _point_2_3_6.PostStateMachineEvent(@"default");
        }

        public void Point_2_3_6_Play()
        {
            _point_2_3_6.PostStateMachineEvent(@"play");
        }

        public void Point_2_3_6_Static()
        {
            _point_2_3_6.PostStateMachineEvent(@"static");
        }

        public void Point_2_3_6_Hide()
        {
            _point_2_3_6.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_2_3_7

        public void Point_2_3_7_Default()
        {
            _point_2_3_7.PostStateMachineEvent(@"default");
        }

        public void Point_2_3_7_Play()
        {
            _point_2_3_7.PostStateMachineEvent(@"play");
        }

        public void Point_2_3_7_Static()
        {
            _point_2_3_7.PostStateMachineEvent(@"static");
        }

        public void Point_2_3_7_Hide()
        {
            _point_2_3_7.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_2_3_8

        public void Point_2_3_8_Default()
        {
            _point_2_3_8.PostStateMachineEvent(@"default");
        }

        public void Point_2_3_8_Play()
        {
            _point_2_3_8.PostStateMachineEvent(@"play");
        }

        public void Point_2_3_8_Static()
        {
            _point_2_3_8.PostStateMachineEvent(@"static");
        }

        public void Point_2_3_8_Hide()
        {
            _point_2_3_8.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_2_3_9

        public void Point_2_3_9_Default()
        {
            _point_2_3_9.PostStateMachineEvent(@"default");
        }

        public void Point_2_3_9_Play()
        {
            _point_2_3_9.PostStateMachineEvent(@"play");
        }

        public void Point_2_3_9_Static()
        {
            _point_2_3_9.PostStateMachineEvent(@"static");
        }

        public void Point_2_3_9_Hide()
        {
            _point_2_3_9.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_2_3_10

        /// <summary>
        /// The first two-digit index in the ascending 2_3 series. Its field is _point_2_3_10, which
        /// matches the number in the method name exactly.
        /// </summary>
        public void Point_2_3_10_Default()
        {
            _point_2_3_10.PostStateMachineEvent(@"default");
        }

        public void Point_2_3_10_Play()
        {
            _point_2_3_10.PostStateMachineEvent(@"play");
        }

        public void Point_2_3_10_Static()
        {
            _point_2_3_10.PostStateMachineEvent(@"static");
        }

        public void Point_2_3_10_Hide()
        {
            _point_2_3_10.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_2_3_11

        /// <summary>
        /// This group ends the 2_3 series at index 11. The next region starts the 3_2 series at the
        /// same index and counts down.
        /// </summary>
        public void Point_2_3_11_Default()
        {
            _point_2_3_11.PostStateMachineEvent(@"default");
        }

        public void Point_2_3_11_Play()
        {
            _point_2_3_11.PostStateMachineEvent(@"play");
        }

        public void Point_2_3_11_Static()
        {
            _point_2_3_11.PostStateMachineEvent(@"static");
        }

        public void Point_2_3_11_Hide()
        {
            _point_2_3_11.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_3_2_11

        /// <summary>
        /// The 3_2 series runs from 11 down to 1 on fields that are separate from the 2_3 series.
        /// Point_3_2_11_Play and Point_2_3_11_Play therefore post play to two different state
        /// machines.
        /// </summary>
        public void Point_3_2_11_Default()
        {
            _point_3_2_11.PostStateMachineEvent(@"default");
        }

        public void Point_3_2_11_Play()
        {
            _point_3_2_11.PostStateMachineEvent(@"play");
        }

        public void Point_3_2_11_Static()
        {
            _point_3_2_11.PostStateMachineEvent(@"static");
        }

        public void Point_3_2_11_Hide()
        {
            _point_3_2_11.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_3_2_10

        public void Point_3_2_10_Default()
        {
            _point_3_2_10.PostStateMachineEvent(@"default");
        }

        public void Point_3_2_10_Play()
        {
            _point_3_2_10.PostStateMachineEvent(@"play");
        }

        public void Point_3_2_10_Static()
        {
            _point_3_2_10.PostStateMachineEvent(@"static");
        }

        public void Point_3_2_10_Hide()
        {
            _point_3_2_10.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_3_2_9

        public void Point_3_2_9_Default()
        {
            _point_3_2_9.PostStateMachineEvent(@"default");
        }

        public void Point_3_2_9_Play()
        {
            _point_3_2_9.PostStateMachineEvent(@"play");
        }

        public void Point_3_2_9_Static()
        {
            _point_3_2_9.PostStateMachineEvent(@"static");
        }

        public void Point_3_2_9_Hide()
        {
            _point_3_2_9.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_3_2_8

        public void Point_3_2_8_Default()
        {
            _point_3_2_8.PostStateMachineEvent(@"default");
        }

        public void Point_3_2_8_Play()
        {
            _point_3_2_8.PostStateMachineEvent(@"play");
        }

        public void Point_3_2_8_Static()
        {
            _point_3_2_8.PostStateMachineEvent(@"static");
        }

        public void Point_3_2_8_Hide()
        {
            _point_3_2_8.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_3_2_7

        public void Point_3_2_7_Default()
        {
            _point_3_2_7.PostStateMachineEvent(@"default");
        }

        public void Point_3_2_7_Play()
        {
            _point_3_2_7.PostStateMachineEvent(@"play");
        }

        public void Point_3_2_7_Static()
        {
            _point_3_2_7.PostStateMachineEvent(@"static");
        }

        public void Point_3_2_7_Hide()
        {
            _point_3_2_7.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_3_2_6

        /// <summary>
        /// This is the midpoint of the 3_2 countdown. Six indices, 11 to 6, come before it, and
        /// five, 5 to 1, come after it.
        /// </summary>
        public void Point_3_2_6_Default()
        {
            _point_3_2_6.PostStateMachineEvent(@"default");
        }

        public void Point_3_2_6_Play()
        {
            _point_3_2_6.PostStateMachineEvent(@"play");
        }

        public void Point_3_2_6_Static()
        {
            _point_3_2_6.PostStateMachineEvent(@"static");
        }

        public void Point_3_2_6_Hide()
        {
            _point_3_2_6.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_3_2_5

        public void Point_3_2_5_Default()
        {
            _point_3_2_5.PostStateMachineEvent(@"default");
        }

        public void Point_3_2_5_Play()
        {
            _point_3_2_5.PostStateMachineEvent(@"play");
        }

        public void Point_3_2_5_Static()
        {
            _point_3_2_5.PostStateMachineEvent(@"static");
        }

        public void Point_3_2_5_Hide()
        {
            _point_3_2_5.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_3_2_4

        public void Point_3_2_4_Default()
        {
            _point_3_2_4.PostStateMachineEvent(@"default");
        }

        public void Point_3_2_4_Play()
        {
            _point_3_2_4.PostStateMachineEvent(@"play");
        }

        public void Point_3_2_4_Static()
        {
            _point_3_2_4.PostStateMachineEvent(@"static");
        }

        public void Point_3_2_4_Hide()
        {
            _point_3_2_4.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_3_2_3

        public void Point_3_2_3_Default()
        {
            _point_3_2_3.PostStateMachineEvent(@"default");
        }

        public void Point_3_2_3_Play()
        {
            _point_3_2_3.PostStateMachineEvent(@"play");
        }

        public void Point_3_2_3_Static()
        {
            _point_3_2_3.PostStateMachineEvent(@"static");
        }

        public void Point_3_2_3_Hide()
        {
            _point_3_2_3.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_3_2_2

        /// <summary>
        /// The second-to-last point of the 3_2 series still has all four events. The group after it
        /// has only three.
        /// </summary>
        public void Point_3_2_2_Default()
        {
            _point_3_2_2.PostStateMachineEvent(@"default");
        }

        public void Point_3_2_2_Play()
        {
            _point_3_2_2.PostStateMachineEvent(@"play");
        }

        public void Point_3_2_2_Static()
        {
            _point_3_2_2.PostStateMachineEvent(@"static");
        }

        public void Point_3_2_2_Hide()
        {
            _point_3_2_2.PostStateMachineEvent(@"hide");
        }

        #endregion

        #region Point_3_2_1

        /// <summary>
        /// Only default, play and static can be sent to _point_3_2_1 through these methods. This
        /// gives the 3_2 series 43 methods in total, against 44 in the 2_3 series.
        /// </summary>
        public void Point_3_2_1_Default()
        {
            _point_3_2_1.PostStateMachineEvent(@"default");
        }

        /// <summary>
        /// Play for the final point of the 3_2 series works the same way as in every other group:
        /// the literal is forwarded as is, and no neighbouring field is touched.
        /// </summary>
        public void Point_3_2_1_Play()
        {
            _point_3_2_1.PostStateMachineEvent(@"play");
        }

        public void Point_3_2_1_Static()
        {
            // As in every method here, this is the only line in the body. The method returns as
            // soon as the call to PostStateMachineEvent returns, and it adds no check of its own
            // before or after posting.
            _point_3_2_1.PostStateMachineEvent(@"static");
        }

        #endregion
    }
}
