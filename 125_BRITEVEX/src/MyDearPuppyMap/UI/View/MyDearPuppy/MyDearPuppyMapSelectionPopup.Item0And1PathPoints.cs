/*
 * Sends fixed state-machine events to individual point objects held in the popup's `_point_…`
 * fields. Each public method makes a single `PostStateMachineEvent` call on one field, passing one
 * of four lowercase literals: "default", "play", "static" or "hide". The methods return nothing,
 * have no branches and share no state other than those fields. Nothing in them enforces a call
 * order; which events a point accepts at a given moment is up to the object receiving them. Most
 * points get all four methods, but `_point_0_5_2` gets only a hide method and `_point_2_0_5` gets
 * only a default method.
 */
namespace BRITEVEX.MyDearPuppyMap.UI.View.MyDearPuppy
{
    using Monosyne;
    using Monosyne.Ext;
    using Monosyne.Scene.Common.Model;
    using Monosyne.Scene.Common.Scripting;
    using Monosyne.Scene.V3;
    using Monosyne.Utils;

    using SF.Common.Images;
    using SF.Common.Services;
    using SF.Common.UI;

    using BRITEVEX.AnimationPlayer.Contracts;
    using global::Core.Errors;
    using BRITEVEX.Shared;
    using BRITEVEX.Shared.UiHelpers;
    using BRITEVEX.Shared.UiV3;

    using ContentSystem.Scenes;
    
    public partial class MyDearPuppyMapSelectionPopup : PopupV3<bool>, IAnimationPlayerLogger, IMapSelectionPopup
    {
        /// <summary>
        /// Within this class, `_point_0_5_2` can be driven only through its "hide" event, unlike
        /// most of the points that follow, which also get default, play and static methods.
        /// </summary>
        public void Point_0_5_2_Hide()
        {
            _point_0_5_2.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// Starts the four-method pattern repeated for nearly every point below: Default, Play,
        /// Static and Hide. Each posts its lowercase event name to the same field, so
        /// `Point_0_5_1_Default` sends "default" to `_point_0_5_1`.
        /// </summary>
        public void Point_0_5_1_Default()
        {
            _point_0_5_1.PostStateMachineEvent("default");
        }
        /// <summary>
        /// "play" is a plain string literal, so the compiler never checks it against the events the
        /// receiving state machine defines; a misspelt name still compiles.
        /// </summary>
        public void Point_0_5_1_Play()
        {
            _point_0_5_1.PostStateMachineEvent("play");
        }
        /// <summary>
        /// The return type is void and nothing is read back, so a caller learns nothing about
        /// whether "static" was accepted or caused a transition.
        /// </summary>
        public void Point_0_5_1_Static()
        {
            _point_0_5_1.PostStateMachineEvent("static");
        }
        /// <summary>
        /// No guard stops Hide from being called before Default or Play, or twice in a row; any
        /// such sequence is passed on as is, and the receiving state machine decides what it means.
        /// </summary>
        public void Point_0_5_1_Hide()
        {
            _point_0_5_1.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// The 5_0_x points are listed in ascending order from 1 to 5. Each method touches only its
        /// own field, so sending an event here leaves every other point's state as it was.
        /// </summary>
        public void Point_5_0_1_Default()
        {
            _point_5_0_1.PostStateMachineEvent("default");
        }
        public void Point_5_0_1_Play()
        {
            _point_5_0_1.PostStateMachineEvent("play");
        }
        public void Point_5_0_1_Static()
        {
            _point_5_0_1.PostStateMachineEvent("static");
        }
        public void Point_5_0_1_Hide()
        {
            _point_5_0_1.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// No shared helper takes the field or the event name as a parameter. Giving every point a
        /// new event therefore means writing one more method per field, following this same
        /// one-call shape.
        /// </summary>
        public void Point_5_0_2_Default()
        {
            _point_5_0_2.PostStateMachineEvent("default");
        }
        public void Point_5_0_2_Play()
        {
            _point_5_0_2.PostStateMachineEvent("play");
        }
        public void Point_5_0_2_Static()
        {
            _point_5_0_2.PostStateMachineEvent("static");
        }
        public void Point_5_0_2_Hide()
        {
            _point_5_0_2.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// Points are independent of one another: sending "default" to `_point_5_0_3` does not post
        /// anything to `_point_5_0_2` or `_point_5_0_4`. A caller that wants a whole run reset must
        /// call each Default method in turn.
        /// </summary>
        public void Point_5_0_3_Default()
        {
            _point_5_0_3.PostStateMachineEvent("default");
        }
        public void Point_5_0_3_Play()
        {
            _point_5_0_3.PostStateMachineEvent("play");
        }
        public void Point_5_0_3_Static()
        {
            _point_5_0_3.PostStateMachineEvent("static");
        }
        public void Point_5_0_3_Hide()
        {
            _point_5_0_3.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// These methods are public, so any code holding a reference to the popup can change this
        /// point's state, not only the popup's own logic.
        /// </summary>
        public void Point_5_0_4_Default()
        {
            _point_5_0_4.PostStateMachineEvent("default");
        }
        public void Point_5_0_4_Play()
        {
            _point_5_0_4.PostStateMachineEvent("play");
        }
        public void Point_5_0_4_Static()
        {
            _point_5_0_4.PostStateMachineEvent("static");
        }
        public void Point_5_0_4_Hide()
        {
            _point_5_0_4.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// Last of the five 5_0_x points. The next run, 1_0_x, is written in descending order, so
        /// source order here does not follow the numbers in the method names.
        /// </summary>
        public void Point_5_0_5_Default()
        {
            _point_5_0_5.PostStateMachineEvent("default");
        }
        public void Point_5_0_5_Play()
        {
            _point_5_0_5.PostStateMachineEvent("play");
        }
        public void Point_5_0_5_Static()
        {
            _point_5_0_5.PostStateMachineEvent("static");
        }
        public void Point_5_0_5_Hide()
        {
            _point_5_0_5.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// First of eleven 1_0_x points, written from 11 down to 1. Each of the eleven has all four
        /// event methods, in the same Default, Play, Static, Hide order as above.
        /// </summary>
        public void Point_1_0_11_Default()
        {
            _point_1_0_11.PostStateMachineEvent("default");
        }
        public void Point_1_0_11_Play()
        {
            _point_1_0_11.PostStateMachineEvent("play");
        }
        public void Point_1_0_11_Static()
        {
            _point_1_0_11.PostStateMachineEvent("static");
        }
        public void Point_1_0_11_Hide()
        {
            _point_1_0_11.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// With a single call and no branches, this method's behaviour is exactly whatever
        /// `PostStateMachineEvent` does when given `_point_1_0_10` and "default".
        /// </summary>
        public void Point_1_0_10_Default()
        {
            _point_1_0_10.PostStateMachineEvent("default");
        }
        public void Point_1_0_10_Play()
        {
            _point_1_0_10.PostStateMachineEvent("play");
        }
        public void Point_1_0_10_Static()
        {
            _point_1_0_10.PostStateMachineEvent("static");
        }
        public void Point_1_0_10_Hide()
        {
            _point_1_0_10.PostStateMachineEvent("hide");
        }
        
        public void Point_1_0_9_Default()
        {
            _point_1_0_9.PostStateMachineEvent("default");
        }
        /// <summary>
        /// Each call posts "play" again; no flag here records that the event was already sent, so
        /// repeated calls are not filtered out.
        /// </summary>
        public void Point_1_0_9_Play()
        {
            _point_1_0_9.PostStateMachineEvent("play");
        }
        public void Point_1_0_9_Static()
        {
            _point_1_0_9.PostStateMachineEvent("static");
        }
        public void Point_1_0_9_Hide()
        {
            _point_1_0_9.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// The field is read when the method runs, not captured earlier. If the popup assigns a
        /// different object to `_point_1_0_8` later, these methods act on whatever the field holds
        /// at the time of the call.
        /// </summary>
        public void Point_1_0_8_Default()
        {
            _point_1_0_8.PostStateMachineEvent("default");
        }
        public void Point_1_0_8_Play()
        {
            _point_1_0_8.PostStateMachineEvent("play");
        }
        public void Point_1_0_8_Static()
        {
            _point_1_0_8.PostStateMachineEvent("static");
        }
        public void Point_1_0_8_Hide()
        {
            _point_1_0_8.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// Each method name's suffix is the event string with its first letter capitalised. For
        /// example, `Point_1_0_7_Static` sends "static", which makes a wrong pairing easy to spot
        /// when reading a call site.
        /// </summary>
        public void Point_1_0_7_Default()
        {
            _point_1_0_7.PostStateMachineEvent("default");
        }
        public void Point_1_0_7_Play()
        {
            _point_1_0_7.PostStateMachineEvent("play");
        }
        public void Point_1_0_7_Static()
        {
            _point_1_0_7.PostStateMachineEvent("static");
        }
        public void Point_1_0_7_Hide()
        {
            _point_1_0_7.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// Like every method in this class, this one neither waits for nor returns a result. Any
        /// follow-up that depends on the point having changed state has to be arranged by the
        /// caller.
        /// </summary>
        public void Point_1_0_6_Default()
        {
            _point_1_0_6.PostStateMachineEvent("default");
        }
        public void Point_1_0_6_Play()
        {
            _point_1_0_6.PostStateMachineEvent("play");
        }
        public void Point_1_0_6_Static()
        {
            _point_1_0_6.PostStateMachineEvent("static");
        }
        public void Point_1_0_6_Hide()
        {
            _point_1_0_6.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// Renaming an event means editing all four literals of this shape across every point,
        /// because each method spells its event name separately rather than sharing a constant.
        /// </summary>
        public void Point_1_0_5_Default()
        {
            _point_1_0_5.PostStateMachineEvent("default");
        }
        public void Point_1_0_5_Play()
        {
            _point_1_0_5.PostStateMachineEvent("play");
        }
        public void Point_1_0_5_Static()
        {
            _point_1_0_5.PostStateMachineEvent("static");
        }
        public void Point_1_0_5_Hide()
        {
            _point_1_0_5.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// As with every Default method here, "default" is posted without reference to what was
        /// sent before, so it can follow Play, Static or Hide directly.
        /// </summary>
        public void Point_1_0_4_Default()
        {
            _point_1_0_4.PostStateMachineEvent("default");
        }
        public void Point_1_0_4_Play()
        {
            _point_1_0_4.PostStateMachineEvent("play");
        }
        public void Point_1_0_4_Static()
        {
            _point_1_0_4.PostStateMachineEvent("static");
        }
        public void Point_1_0_4_Hide()
        {
            _point_1_0_4.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// Calls made one after another on different points are not linked to each other here; no
        /// code in this class orders or batches them.
        /// </summary>
        public void Point_1_0_3_Default()
        {
            _point_1_0_3.PostStateMachineEvent("default");
        }
        public void Point_1_0_3_Play()
        {
            _point_1_0_3.PostStateMachineEvent("play");
        }
        public void Point_1_0_3_Static()
        {
            _point_1_0_3.PostStateMachineEvent("static");
        }
        public void Point_1_0_3_Hide()
        {
            _point_1_0_3.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// `_point_1_0_2` has the same four methods as its neighbours. Copying this block to add a
        /// point means changing both the method names and the field in all four bodies.
        /// </summary>
        public void Point_1_0_2_Default()
        {
            _point_1_0_2.PostStateMachineEvent("default");
        }
        public void Point_1_0_2_Play()
        {
            _point_1_0_2.PostStateMachineEvent("play");
        }
        public void Point_1_0_2_Static()
        {
            _point_1_0_2.PostStateMachineEvent("static");
        }
        public void Point_1_0_2_Hide()
        {
            _point_1_0_2.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// Last of the descending 1_0_x run, ending at 1. The 1_5_x points that follow go back to
        /// ascending order.
        /// </summary>
        public void Point_1_0_1_Default()
        {
            _point_1_0_1.PostStateMachineEvent("default");
        }
        public void Point_1_0_1_Play()
        {
            _point_1_0_1.PostStateMachineEvent("play");
        }
        public void Point_1_0_1_Static()
        {
            _point_1_0_1.PostStateMachineEvent("static");
        }
        public void Point_1_0_1_Hide()
        {
            _point_1_0_1.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// First of five 1_5_x points, numbered 1 to 5 in ascending order. Each has the full set of
        /// four event methods.
        /// </summary>
        public void Point_1_5_1_Default()
        {
            _point_1_5_1.PostStateMachineEvent("default");
        }
        public void Point_1_5_1_Play()
        {
            _point_1_5_1.PostStateMachineEvent("play");
        }
        public void Point_1_5_1_Static()
        {
            _point_1_5_1.PostStateMachineEvent("static");
        }
        public void Point_1_5_1_Hide()
        {
            _point_1_5_1.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// Every body here is a single expression statement, so these methods hold no local state
        /// and keep nothing between calls.
        /// </summary>
        public void Point_1_5_2_Default()
        {
            _point_1_5_2.PostStateMachineEvent("default");
        }
        public void Point_1_5_2_Play()
        {
            _point_1_5_2.PostStateMachineEvent("play");
        }
        public void Point_1_5_2_Static()
        {
            _point_1_5_2.PostStateMachineEvent("static");
        }
        public void Point_1_5_2_Hide()
        {
            _point_1_5_2.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// The event literal is case-sensitive as a C# string, so "default" and "Default" are
        /// different values when compared as strings.
        /// </summary>
        public void Point_1_5_3_Default()
        {
            _point_1_5_3.PostStateMachineEvent("default");
        }
        public void Point_1_5_3_Play()
        {
            _point_1_5_3.PostStateMachineEvent("play");
        }
        public void Point_1_5_3_Static()
        {
            _point_1_5_3.PostStateMachineEvent("static");
        }
        public void Point_1_5_3_Hide()
        {
            _point_1_5_3.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// Nothing prevents calling these methods for a point in any combination. For example,
        /// Static followed immediately by Play is posted exactly in that order.
        /// </summary>
        public void Point_1_5_4_Default()
        {
            _point_1_5_4.PostStateMachineEvent("default");
        }
        public void Point_1_5_4_Play()
        {
            _point_1_5_4.PostStateMachineEvent("play");
        }
        public void Point_1_5_4_Static()
        {
            _point_1_5_4.PostStateMachineEvent("static");
        }
        public void Point_1_5_4_Hide()
        {
            _point_1_5_4.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// Last of the 1_5_x run. The longest run in this class, 0_2_x, starts next.
        /// </summary>
        public void Point_1_5_5_Default()
        {
            _point_1_5_5.PostStateMachineEvent("default");
        }
        public void Point_1_5_5_Play()
        {
            _point_1_5_5.PostStateMachineEvent("play");
        }
        public void Point_1_5_5_Static()
        {
            _point_1_5_5.PostStateMachineEvent("static");
        }
        public void Point_1_5_5_Hide()
        {
            _point_1_5_5.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// First of seventeen 0_2_x points, written in ascending order from 1 to 17. Each of the
        /// seventeen has all four event methods.
        /// </summary>
        public void Point_0_2_1_Default()
        {
            _point_0_2_1.PostStateMachineEvent("default");
        }
        public void Point_0_2_1_Play()
        {
            _point_0_2_1.PostStateMachineEvent("play");
        }
        public void Point_0_2_1_Static()
        {
            _point_0_2_1.PostStateMachineEvent("static");
        }
        public void Point_0_2_1_Hide()
        {
            _point_0_2_1.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// Each point's methods address one field only. If two 0_2_x points must change together,
        /// the caller must invoke both methods.
        /// </summary>
        public void Point_0_2_2_Default()
        {
            _point_0_2_2.PostStateMachineEvent("default");
        }
        public void Point_0_2_2_Play()
        {
            _point_0_2_2.PostStateMachineEvent("play");
        }
        public void Point_0_2_2_Static()
        {
            _point_0_2_2.PostStateMachineEvent("static");
        }
        public void Point_0_2_2_Hide()
        {
            _point_0_2_2.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// "default" is the first method of each four-method block, but that is only source order;
        /// nothing requires it to be called first.
        /// </summary>
        public void Point_0_2_3_Default()
        {
            _point_0_2_3.PostStateMachineEvent("default");
        }
        public void Point_0_2_3_Play()
        {
            _point_0_2_3.PostStateMachineEvent("play");
        }
        public void Point_0_2_3_Static()
        {
            _point_0_2_3.PostStateMachineEvent("static");
        }
        public void Point_0_2_3_Hide()
        {
            _point_0_2_3.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// The same four literals are used for every point in this class, so all points are sent a
        /// common set of event names.
        /// </summary>
        public void Point_0_2_4_Default()
        {
            _point_0_2_4.PostStateMachineEvent("default");
        }
        public void Point_0_2_4_Play()
        {
            _point_0_2_4.PostStateMachineEvent("play");
        }
        public void Point_0_2_4_Static()
        {
            _point_0_2_4.PostStateMachineEvent("static");
        }
        public void Point_0_2_4_Hide()
        {
            _point_0_2_4.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// A caller that wants to hide a whole run of points has to call one Hide method per point.
        /// For the 0_2_x run, that is seventeen calls.
        /// </summary>
        public void Point_0_2_5_Default()
        {
            _point_0_2_5.PostStateMachineEvent("default");
        }
        public void Point_0_2_5_Play()
        {
            _point_0_2_5.PostStateMachineEvent("play");
        }
        public void Point_0_2_5_Static()
        {
            _point_0_2_5.PostStateMachineEvent("static");
        }
        public void Point_0_2_5_Hide()
        {
            _point_0_2_5.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// `Point_0_2_6_Play` and `Point_0_2_7_Play` post the same "play" string and differ only in
        /// the field they send it to.
        /// </summary>
        public void Point_0_2_6_Default()
        {
            _point_0_2_6.PostStateMachineEvent("default");
        }
        public void Point_0_2_6_Play()
        {
            _point_0_2_6.PostStateMachineEvent("play");
        }
        public void Point_0_2_6_Static()
        {
            _point_0_2_6.PostStateMachineEvent("static");
        }
        public void Point_0_2_6_Hide()
        {
            _point_0_2_6.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// Because these methods are public members of a partial class, other parts of the popup
        /// and outside callers reach them in the same way.
        /// </summary>
        public void Point_0_2_7_Default()
        {
            _point_0_2_7.PostStateMachineEvent("default");
        }
        public void Point_0_2_7_Play()
        {
            _point_0_2_7.PostStateMachineEvent("play");
        }
        public void Point_0_2_7_Static()
        {
            _point_0_2_7.PostStateMachineEvent("static");
        }
        public void Point_0_2_7_Hide()
        {
            _point_0_2_7.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// The body passes the literal straight through, with no mapping, lookup or fallback if the
        /// receiving object does not handle the event.
        /// </summary>
        public void Point_0_2_8_Default()
        {
            _point_0_2_8.PostStateMachineEvent("default");
        }
        public void Point_0_2_8_Play()
        {
            _point_0_2_8.PostStateMachineEvent("play");
        }
        public void Point_0_2_8_Static()
        {
            _point_0_2_8.PostStateMachineEvent("static");
        }
        public void Point_0_2_8_Hide()
        {
            _point_0_2_8.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// Number suffixes are compared as text by no code here; "9" and "10" only distinguish
        /// field and method names.
        /// </summary>
        public void Point_0_2_9_Default()
        {
            _point_0_2_9.PostStateMachineEvent("default");
        }
        public void Point_0_2_9_Play()
        {
            _point_0_2_9.PostStateMachineEvent("play");
        }
        public void Point_0_2_9_Static()
        {
            _point_0_2_9.PostStateMachineEvent("static");
        }
        public void Point_0_2_9_Hide()
        {
            _point_0_2_9.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// The two-digit suffixes start at 10 in this run. `_point_0_2_10` follows `_point_0_2_9`
        /// in source order, matching numeric rather than alphabetical order.
        /// </summary>
        public void Point_0_2_10_Default()
        {
            _point_0_2_10.PostStateMachineEvent("default");
        }
        public void Point_0_2_10_Play()
        {
            _point_0_2_10.PostStateMachineEvent("play");
        }
        public void Point_0_2_10_Static()
        {
            _point_0_2_10.PostStateMachineEvent("static");
        }
        public void Point_0_2_10_Hide()
        {
            _point_0_2_10.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// Each method has no parameters, so a caller cannot choose the event at run time through
        /// these methods; the choice is fixed by which method is called.
        /// </summary>
        public void Point_0_2_11_Default()
        {
            _point_0_2_11.PostStateMachineEvent("default");
        }
        public void Point_0_2_11_Play()
        {
            _point_0_2_11.PostStateMachineEvent("play");
        }
        public void Point_0_2_11_Static()
        {
            _point_0_2_11.PostStateMachineEvent("static");
        }
        public void Point_0_2_11_Hide()
        {
            _point_0_2_11.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// As elsewhere, Hide posts "hide" whatever state the point was last sent, including when
        /// it was never sent "default".
        /// </summary>
        public void Point_0_2_12_Default()
        {
            _point_0_2_12.PostStateMachineEvent("default");
        }
        public void Point_0_2_12_Play()
        {
            _point_0_2_12.PostStateMachineEvent("play");
        }
        public void Point_0_2_12_Static()
        {
            _point_0_2_12.PostStateMachineEvent("static");
        }
        public void Point_0_2_12_Hide()
        {
            _point_0_2_12.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// Every event method of `_point_0_2_13` leaves the other 0_2_x fields untouched, so
        /// changing one point cannot affect its neighbours through this code.
        /// </summary>
        public void Point_0_2_13_Default()
        {
            _point_0_2_13.PostStateMachineEvent("default");
        }
        public void Point_0_2_13_Play()
        {
            _point_0_2_13.PostStateMachineEvent("play");
        }
        public void Point_0_2_13_Static()
        {
            _point_0_2_13.PostStateMachineEvent("static");
        }
        public void Point_0_2_13_Hide()
        {
            _point_0_2_13.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// The four methods for `_point_0_2_14` differ from their neighbours only in the field
        /// name, so a copy-and-paste slip that names the wrong field would still compile.
        /// </summary>
        public void Point_0_2_14_Default()
        {
            _point_0_2_14.PostStateMachineEvent("default");
        }
        public void Point_0_2_14_Play()
        {
            _point_0_2_14.PostStateMachineEvent("play");
        }
        public void Point_0_2_14_Static()
        {
            _point_0_2_14.PostStateMachineEvent("static");
        }
        public void Point_0_2_14_Hide()
        {
            _point_0_2_14.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// The strings are constant literals, so each call passes the same event name value every
        /// time it runs.
        /// </summary>
        public void Point_0_2_15_Default()
        {
            _point_0_2_15.PostStateMachineEvent("default");
        }
        public void Point_0_2_15_Play()
        {
            _point_0_2_15.PostStateMachineEvent("play");
        }
        public void Point_0_2_15_Static()
        {
            _point_0_2_15.PostStateMachineEvent("static");
        }
        public void Point_0_2_15_Hide()
        {
            _point_0_2_15.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// Second to last of the 0_2_x run. Its methods follow the same Default, Play, Static, Hide
        /// order.
        /// </summary>
        public void Point_0_2_16_Default()
        {
            _point_0_2_16.PostStateMachineEvent("default");
        }
        public void Point_0_2_16_Play()
        {
            _point_0_2_16.PostStateMachineEvent("play");
        }
        public void Point_0_2_16_Static()
        {
            _point_0_2_16.PostStateMachineEvent("static");
        }
        public void Point_0_2_16_Hide()
        {
            _point_0_2_16.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// Last of the 0_2_x run at 17. The 2_0_x run that follows begins at the same number and
        /// counts down.
        /// </summary>
        public void Point_0_2_17_Default()
        {
            _point_0_2_17.PostStateMachineEvent("default");
        }
        public void Point_0_2_17_Play()
        {
            _point_0_2_17.PostStateMachineEvent("play");
        }
        public void Point_0_2_17_Static()
        {
            _point_0_2_17.PostStateMachineEvent("static");
        }
        public void Point_0_2_17_Hide()
        {
            _point_0_2_17.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// First 2_0_x point. The run goes from 17 down to 5: points 17 to 6 have all four methods
        /// and `_point_2_0_5` has only Default.
        /// </summary>
        public void Point_2_0_17_Default()
        {
            _point_2_0_17.PostStateMachineEvent("default");
        }
        public void Point_2_0_17_Play()
        {
            _point_2_0_17.PostStateMachineEvent("play");
        }
        public void Point_2_0_17_Static()
        {
            _point_2_0_17.PostStateMachineEvent("static");
        }
        public void Point_2_0_17_Hide()
        {
            _point_2_0_17.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// Same four-method shape. Descending order here means the next block in the source is
        /// `_point_2_0_15`, not `_point_2_0_17`.
        /// </summary>
        public void Point_2_0_16_Default()
        {
            _point_2_0_16.PostStateMachineEvent("default");
        }
        public void Point_2_0_16_Play()
        {
            _point_2_0_16.PostStateMachineEvent("play");
        }
        public void Point_2_0_16_Static()
        {
            _point_2_0_16.PostStateMachineEvent("static");
        }
        public void Point_2_0_16_Hide()
        {
            _point_2_0_16.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// Posting to `_point_2_0_15` leaves `_point_2_0_16` and `_point_2_0_14` as they were; each
        /// method drives a single point.
        /// </summary>
        public void Point_2_0_15_Default()
        {
            _point_2_0_15.PostStateMachineEvent("default");
        }
        public void Point_2_0_15_Play()
        {
            _point_2_0_15.PostStateMachineEvent("play");
        }
        public void Point_2_0_15_Static()
        {
            _point_2_0_15.PostStateMachineEvent("static");
        }
        public void Point_2_0_15_Hide()
        {
            _point_2_0_15.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// These methods keep no count or history of events sent, so the popup cannot ask this code
        /// which event a point last received.
        /// </summary>
        public void Point_2_0_14_Default()
        {
            _point_2_0_14.PostStateMachineEvent("default");
        }
        public void Point_2_0_14_Play()
        {
            _point_2_0_14.PostStateMachineEvent("play");
        }
        public void Point_2_0_14_Static()
        {
            _point_2_0_14.PostStateMachineEvent("static");
        }
        public void Point_2_0_14_Hide()
        {
            _point_2_0_14.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// The event name for each call is fixed at compile time, so changing which event a point
        /// gets means calling a different method, not passing a value.
        /// </summary>
        public void Point_2_0_13_Default()
        {
            _point_2_0_13.PostStateMachineEvent("default");
        }
        public void Point_2_0_13_Play()
        {
            _point_2_0_13.PostStateMachineEvent("play");
        }
        public void Point_2_0_13_Static()
        {
            _point_2_0_13.PostStateMachineEvent("static");
        }
        public void Point_2_0_13_Hide()
        {
            _point_2_0_13.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// Two methods sending the same literal to different fields, such as `Point_2_0_12_Play`
        /// and `Point_2_0_13_Play`, are independent calls with no shared step.
        /// </summary>
        public void Point_2_0_12_Default()
        {
            _point_2_0_12.PostStateMachineEvent("default");
        }
        public void Point_2_0_12_Play()
        {
            _point_2_0_12.PostStateMachineEvent("play");
        }
        public void Point_2_0_12_Static()
        {
            _point_2_0_12.PostStateMachineEvent("static");
        }
        public void Point_2_0_12_Hide()
        {
            _point_2_0_12.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// Each of these four methods issues one event per call. Sending "play" and then "static"
        /// takes two separate calls in the caller's chosen order.
        /// </summary>
        public void Point_2_0_11_Default()
        {
            _point_2_0_11.PostStateMachineEvent("default");
        }
        public void Point_2_0_11_Play()
        {
            _point_2_0_11.PostStateMachineEvent("play");
        }
        public void Point_2_0_11_Static()
        {
            _point_2_0_11.PostStateMachineEvent("static");
        }
        public void Point_2_0_11_Hide()
        {
            _point_2_0_11.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// Suffix 10 sits between 11 and 9 in this descending run. Source order and numeric order
        /// agree throughout the 2_0_x points.
        /// </summary>
        public void Point_2_0_10_Default()
        {
            _point_2_0_10.PostStateMachineEvent("default");
        }
        public void Point_2_0_10_Play()
        {
            _point_2_0_10.PostStateMachineEvent("play");
        }
        public void Point_2_0_10_Static()
        {
            _point_2_0_10.PostStateMachineEvent("static");
        }
        public void Point_2_0_10_Hide()
        {
            _point_2_0_10.PostStateMachineEvent("hide");
        }
        
        /// <summary>
        /// The single-digit 2_0_x points start here and continue down to 5.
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
        /// As with every point in this class, the Hide method's body is the only place the "hide"
        /// literal appears for `_point_2_0_8`.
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
        /// `_point_2_0_7` follows the same pattern; no method for it takes arguments or returns a
        /// value.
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
        /// Last 2_0_x point with all four event methods. The point after it gets only the default
        /// event.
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
        /// `_point_2_0_5` has only this Default method, so within this class it can be sent
        /// "default" but not "play", "static" or "hide".
        /// </summary>
        public void Point_2_0_5_Default()
        {
            _point_2_0_5.PostStateMachineEvent("default");
        }
    }
}
