/*
 * Gives the popup one public, parameterless method for each pairing of a point field with an event
 * name, and each method posts that single fixed name to its field through PostStateMachineEvent.
 * Four names are used ("default", "play", "static" and "hide"), and every point field in this
 * region gets all four except _point_3_2_7, which gets only "static" and "hide". The 206 methods
 * keep no state and call nothing else, so control runs one way: a caller picks a method and the
 * matching field receives the event. No call order is enforced here, so sequencing is up to the
 * caller or the receiving state machine.
 */
namespace BRITEVEX.MyDearPuppyMap.UI.View.LucyCasino
{
	using Engine.MapSelectionPopup.UI.View;
	using Events;
	using global::BRITEVEX.MyDearPuppyMap.UI.ViewModel;
	using Machines.Utils;
	using Monosyne.Ext;
	using Resources;
	using Scene;
	using SF.Common.UI;
	using SF.Data.Bindings.Controls;

	public partial class LucyCasinoMapSelectionPopup : PopupV3<bool>, global::BRITEVEX.AnimationPlayer.Contracts.IAnimationPlayerLogger, IMapSelectionPopup
	{
		#region Auto-generated
		/// <summary>
		/// Only the "static" and "hide" events are posted to _point_3_2_7 anywhere in this region,
		/// so a caller wanting "default" or "play" on this point has no wrapper for it here. The
		/// method returns void and reports nothing back about whether the event took effect.
		/// </summary>
		public void Point_3_2_7_Static()
		{
			_point_3_2_7.PostStateMachineEvent("static");
		}

		/// <summary>
		/// The method holds no flag of its own, so calling it twice posts "hide" twice. This code
		/// never de-duplicates a repeated event or skips one that matches the current state.
		/// </summary>
		public void Point_3_2_7_Hide()
		{
			_point_3_2_7.PostStateMachineEvent("hide");
		}

		/// <summary>
		/// From here on each point gets the same block of four wrappers, in the fixed order
		/// Default, Play, Static, Hide. That order is only the order of declaration: at run time
		/// any of the four can be called at any moment and in any sequence.
		/// </summary>
		public void Point_3_2_6_Default()
		{
			_point_3_2_6.PostStateMachineEvent("default");
		}

		public void Point_3_2_6_Play()
		{
			_point_3_2_6.PostStateMachineEvent("play");
		}

		/// <summary>
		/// The event strings are plain literals, so the compiler does not check them against the
		/// names the state machine accepts. Renaming an event means editing the matching literal in
		/// every point's wrapper by hand.
		/// </summary>
		public void Point_3_2_6_Static()
		{
			_point_3_2_6.PostStateMachineEvent("static");
		}

		public void Point_3_2_6_Hide()
		{
			_point_3_2_6.PostStateMachineEvent("hide");
		}

		/// <summary>
		/// The numeric suffix in each method name matches the suffix of the field it drives, for
		/// example Point_3_2_5_* always targets _point_3_2_5. A copy-and-paste slip that pairs a
		/// method with a neighbouring field would still compile and would silently drive the wrong
		/// point, so check both suffixes when editing.
		/// </summary>
		public void Point_3_2_5_Default()
		{
			_point_3_2_5.PostStateMachineEvent("default");
		}

		public void Point_3_2_5_Play()
		{
			_point_3_2_5.PostStateMachineEvent("play");
		}

		public void Point_3_2_5_Static()
		{
			_point_3_2_5.PostStateMachineEvent("static");
		}

		public void Point_3_2_5_Hide()
		{
			_point_3_2_5.PostStateMachineEvent("hide");
		}

		/// <summary>
		/// None of these wrappers checks its field for null or asks whether the posted event is
		/// allowed from the point's current state. Whatever happens in those cases is decided
		/// inside PostStateMachineEvent and the state machine, not here.
		/// </summary>
		public void Point_3_2_4_Default()
		{
			_point_3_2_4.PostStateMachineEvent("default");
		}

		public void Point_3_2_4_Play()
		{
			_point_3_2_4.PostStateMachineEvent("play");
		}

		public void Point_3_2_4_Static()
		{
			_point_3_2_4.PostStateMachineEvent("static");
		}

		public void Point_3_2_4_Hide()
		{
			_point_3_2_4.PostStateMachineEvent("hide");
		}

		public void Point_3_2_3_Default()
		{
			_point_3_2_3.PostStateMachineEvent("default");
		}

		public void Point_3_2_3_Play()
		{
			_point_3_2_3.PostStateMachineEvent("play");
		}

		public void Point_3_2_3_Static()
		{
			_point_3_2_3.PostStateMachineEvent("static");
		}

		public void Point_3_2_3_Hide()
		{
			_point_3_2_3.PostStateMachineEvent("hide");
		}

		/// <summary>
		/// The 3_2 points are declared from suffix 7 down to 1. Declaration order has no run-time
		/// effect, because nothing in this region walks the points or calls these methods on its
		/// own.
		/// </summary>
		public void Point_3_2_2_Default()
		{
			_point_3_2_2.PostStateMachineEvent("default");
		}

		public void Point_3_2_2_Play()
		{
			_point_3_2_2.PostStateMachineEvent("play");
		}

		public void Point_3_2_2_Static()
		{
			_point_3_2_2.PostStateMachineEvent("static");
		}

		public void Point_3_2_2_Hide()
		{
			_point_3_2_2.PostStateMachineEvent("hide");
		}

		/// <summary>
		/// Each wrapper posts to exactly one field and no method here touches two points. Animating
		/// a run of points, say 3_2_1 through 3_2_6, therefore takes one call per point, issued in
		/// whatever order and timing the caller chooses.
		/// </summary>
		public void Point_3_2_1_Default()
		{
			_point_3_2_1.PostStateMachineEvent("default");
		}

		public void Point_3_2_1_Play()
		{
			_point_3_2_1.PostStateMachineEvent("play");
		}

		public void Point_3_2_1_Static()
		{
			_point_3_2_1.PostStateMachineEvent("static");
		}

		public void Point_3_2_1_Hide()
		{
			_point_3_2_1.PostStateMachineEvent("hide");
		}

		/// <summary>
		/// The 5_3 group runs upward from suffix 1 to 5 and has five points, which is 20 wrappers.
		/// Its bodies match the other groups except for the target field.
		/// </summary>
		public void Point_5_3_1_Default()
		{
			_point_5_3_1.PostStateMachineEvent("default");
		}

		public void Point_5_3_1_Play()
		{
			_point_5_3_1.PostStateMachineEvent("play");
		}

		public void Point_5_3_1_Static()
		{
			_point_5_3_1.PostStateMachineEvent("static");
		}

		public void Point_5_3_1_Hide()
		{
			_point_5_3_1.PostStateMachineEvent("hide");
		}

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
		/// Because these methods are public, anything holding a reference to the popup can drive a
		/// point. The code does not check whether the popup is open, closed or mid-transition
		/// before posting.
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
		/// Posting "hide" here does not record or restore any earlier state. If a later "default"
		/// or "static" is meant to bring the point back, that depends wholly on how the receiving
		/// state machine handles those events.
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
		/// The 3_5 group is declared from suffix 5 down to 1, five points and 20 wrappers. Its
		/// order is the reverse of the 3_4 group further down, though neither order changes
		/// behaviour.
		/// </summary>
		public void Point_3_5_5_Default()
		{
			_point_3_5_5.PostStateMachineEvent("default");
		}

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
		/// As with every wrapper here, the call is a single fire-and-forget post. Any result or
		/// completion of the "default", "play", "static" or "hide" transition has to be observed
		/// elsewhere, because these methods return nothing.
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
		/// Adding a new point means declaring its field and writing four wrappers that use exactly
		/// these four literals. Leaving one out, as with _point_3_2_7, leaves callers with no way
		/// to post that event to the new point through this class.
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
		/// The 3_4 group runs upward from suffix 1 to 5, five points and 20 wrappers. Its "play"
		/// wrappers, like all others, post the event again on each call even if the point is
		/// already playing.
		/// </summary>
		public void Point_3_4_1_Default()
		{
			_point_3_4_1.PostStateMachineEvent("default");
		}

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
		/// Calling Static right after Play posts both events back to back with nothing in between.
		/// Whether the second cuts the first short is up to the target state machine.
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
		/// The 4_3 group is declared from suffix 5 down to 1, five points and 20 wrappers. Changing
		/// an event literal in one of these bodies changes only this one point's behaviour, since
		/// no wrapper shares a body or helper with another.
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
		/// Keep the Default, Play, Static, Hide block together when editing, so that a missing or
		/// doubled wrapper for a point is easy to spot in the repeating pattern.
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
		/// The 4_0 group is the largest here, suffixes 1 through 11 in upward order, eleven points
		/// and 44 wrappers. Every one of those points has all four events.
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

		/// <summary>
		/// Suffix order inside the name has no numeric meaning to this code, so _point_4_0_5 and
		/// _point_4_0_6 are just separate fields. Nothing here relates them or fires one after the
		/// other.
		/// </summary>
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
		/// Two-digit suffixes such as 10 and 11 follow the same naming as single digits, so
		/// Point_4_0_10_* targets _point_4_0_10 and never _point_4_0_1.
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
		/// The 0_4 group mirrors the size of 4_0, with eleven points and 44 wrappers, but is
		/// declared from suffix 11 down to 1. Fields of the two groups are distinct, so posting to
		/// _point_0_4_11 leaves _point_4_0_11 untouched.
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

		public void Point_0_4_8_Default()
		{
			_point_0_4_8.PostStateMachineEvent("default");
		}

		public void Point_0_4_8_Play()
		{
			_point_0_4_8.PostStateMachineEvent("play");
		}

		public void Point_0_4_8_Static()
		{
			_point_0_4_8.PostStateMachineEvent("static");
		}

		public void Point_0_4_8_Hide()
		{
			_point_0_4_8.PostStateMachineEvent("hide");
		}

		public void Point_0_4_7_Default()
		{
			_point_0_4_7.PostStateMachineEvent("default");
		}

		public void Point_0_4_7_Play()
		{
			_point_0_4_7.PostStateMachineEvent("play");
		}

		public void Point_0_4_7_Static()
		{
			_point_0_4_7.PostStateMachineEvent("static");
		}

		public void Point_0_4_7_Hide()
		{
			_point_0_4_7.PostStateMachineEvent("hide");
		}

		/// <summary>
		/// A method such as Point_0_4_6_Play always posts the same literal, no matter what has been
		/// posted before. No argument or field value here can vary the event name.
		/// </summary>
		public void Point_0_4_6_Default()
		{
			_point_0_4_6.PostStateMachineEvent("default");
		}

		public void Point_0_4_6_Play()
		{
			_point_0_4_6.PostStateMachineEvent("play");
		}

		public void Point_0_4_6_Static()
		{
			_point_0_4_6.PostStateMachineEvent("static");
		}

		public void Point_0_4_6_Hide()
		{
			_point_0_4_6.PostStateMachineEvent("hide");
		}

		public void Point_0_4_5_Default()
		{
			_point_0_4_5.PostStateMachineEvent("default");
		}

		public void Point_0_4_5_Play()
		{
			_point_0_4_5.PostStateMachineEvent("play");
		}

		public void Point_0_4_5_Static()
		{
			_point_0_4_5.PostStateMachineEvent("static");
		}

		public void Point_0_4_5_Hide()
		{
			_point_0_4_5.PostStateMachineEvent("hide");
		}

		public void Point_0_4_4_Default()
		{
			_point_0_4_4.PostStateMachineEvent("default");
		}

		public void Point_0_4_4_Play()
		{
			_point_0_4_4.PostStateMachineEvent("play");
		}

		public void Point_0_4_4_Static()
		{
			_point_0_4_4.PostStateMachineEvent("static");
		}

		public void Point_0_4_4_Hide()
		{
			_point_0_4_4.PostStateMachineEvent("hide");
		}

		public void Point_0_4_3_Default()
		{
			_point_0_4_3.PostStateMachineEvent("default");
		}

		public void Point_0_4_3_Play()
		{
			_point_0_4_3.PostStateMachineEvent("play");
		}

		public void Point_0_4_3_Static()
		{
			_point_0_4_3.PostStateMachineEvent("static");
		}

		public void Point_0_4_3_Hide()
		{
			_point_0_4_3.PostStateMachineEvent("hide");
		}

		public void Point_0_4_2_Default()
		{
			_point_0_4_2.PostStateMachineEvent("default");
		}

		public void Point_0_4_2_Play()
		{
			_point_0_4_2.PostStateMachineEvent("play");
		}

		public void Point_0_4_2_Static()
		{
			_point_0_4_2.PostStateMachineEvent("static");
		}

		public void Point_0_4_2_Hide()
		{
			_point_0_4_2.PostStateMachineEvent("hide");
		}

		/// <summary>
		/// This is the last of the 0_4 points in declaration order, suffix 1. As elsewhere, its
		/// four wrappers are independent of one another and of the other points.
		/// </summary>
		public void Point_0_4_1_Default()
		{
			_point_0_4_1.PostStateMachineEvent("default");
		}

		public void Point_0_4_1_Play()
		{
			_point_0_4_1.PostStateMachineEvent("play");
		}

		public void Point_0_4_1_Static()
		{
			_point_0_4_1.PostStateMachineEvent("static");
		}

		public void Point_0_4_1_Hide()
		{
			_point_0_4_1.PostStateMachineEvent("hide");
		}

		/// <summary>
		/// The 3_0 group is the smallest full group, suffixes 1 through 3 upward, three points and
		/// 12 wrappers, posting the same four events as the others.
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

		/// <summary>
		/// The last point in this region, _point_3_0_3, gets the full set of four wrappers. Like
		/// every other point, its events are posted only when a caller invokes these methods
		/// directly.
		/// </summary>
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

		#endregion
	}
}
