/*
 * Exposes one public method per map point and animation state, each a single call that posts a
 * fixed event name to that point's scene element through PostStateMachineEvent. Each point's
 * field, such as _point_1_0_7, is touched only by its own methods, which post "default", "play",
 * "static" or "hide". The methods keep no state of their own and return void, so nothing here
 * records which event a point was last sent. Points fall into numbered runs, some counting up and
 * some counting down, and callers decide which points to change and in what order.
 */
using SF.Common.UI;
using BRITEVEX.MyDearPuppyMap.UI.Model.LucyCasino;
using BRITEVEX.PlayerProfile.Content;
using BRITEVEX.PlayerProfile.Model.SocialContracts;
using BRITEVEX.Shared;
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using SF.Common.Utils;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Api.Actions;
using Monosyne.Scene.V3.Api.Media.Animations;
using BRITEVEX.Utils;
using BRITEVEX.Machines.Shared.Content;
using Monosyne.Scene.V3.Media.Animations;
using BRITEVEX.AnimationPlayer.Api.Objects;
using BRITEVEX.AnimationPlayer.Api.Settings;
using Monosyne.Events.Routing.Args;
using BRITEVEX.MyDearPuppyMap.Api;
using BRITEVEX.MyDearPuppyMap.Model.SocialContracts;
using BRITEVEX.MyDearPuppyMap.Model.Factory;
using BRITEVEX.Utils.Content;
using BRITEVEX.Shared.Animations;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.AnimationPlayer.Implementation;
using BRITEVEX.MyDearPuppyMap.Utils;
using BRITEVEX.AnimationPlayer.Api;
using BRITEVEX.AnimationPlayer.Common.Api;
using BRITEVEX.AnimationPlayer.Settings;
using Maintenance.Utils;
using Newtonsoft.Json;
using BRITEVEX.Shared.UI;
using BRITEVEX.Machines.MyDearPuppyMap.UI.View.LucyCasino.Trophies;
using BRITEVEX.Shared.UI.Concrete.TrophiesInformer.Containers;

namespace BRITEVEX.MyDearPuppyMap.UI.View.LucyCasino
{
	public partial class LucyCasinoMapSelectionPopup : PopupV3<bool>, IMapSelectionPopup, IAnimationPlayerLogger
	{
				/// <summary>
				/// Each map point gets four methods, one per animation state: default, play, static
				/// and hide. The method only posts the event and returns, so the visible change
				/// depends on how the point's state machine handles that event from its current
				/// state.
				/// </summary>
				public void Point_0_1_9_Static()
				{
					// The event names are plain strings with no compile-time check. A spelling
					// change here, or a renamed event in the animation's state machine, breaks the
					// link without any build error.
					_point_0_1_9.PostStateMachineEvent("static");
				}

				/// <summary>
				/// Static and Hide for point 0_1_9 both post to _point_0_1_9, so calling one after
				/// the other sends two events to the same state machine in that order.
				/// </summary>
				public void Point_0_1_9_Hide()
				{
					// The literal "hide" is the same word the tooltip and confirmation elements of
					// this class take, but each element's own state machine decides what the event
					// does.
					_point_0_1_9.PostStateMachineEvent("hide");
				}

				/// <summary>
				/// Every point follows the same four-method pattern. A new point needs all four
				/// methods, and each must post to that point's own field; a copied block left
				/// posting to the previous point's field would still compile.
				/// </summary>
				public void Point_0_1_10_Default()
				{
					// Names map mechanically: Point_0_1_10_Default posts "default" to
					// _point_0_1_10, so the digits in the method name give the field and the
					// lowercased suffix gives the event.
					_point_0_1_10.PostStateMachineEvent("default");
				}

				/// <summary>
				/// "play" is the only event that names an animation being played; the other three
				/// name the state to be in. The shown code does not wait for the animation to
				/// finish before returning.
				/// </summary>
				public void Point_0_1_10_Play()
				{
					// Calling Play twice in a row posts "play" twice; no flag here drops the
					// repeat, so restarting or ignoring it is left to the point's state machine.
					_point_0_1_10.PostStateMachineEvent("play");
				}

				/// <summary>
				/// No method here posts "static" after "play" on its own; a caller that wants a
				/// point to settle after playing must call this separately.
				/// </summary>
				public void Point_0_1_10_Static()
				{
					_point_0_1_10.PostStateMachineEvent("static");
				}

				/// <summary>
				/// Hiding 0_1_10 posts nothing to 0_1_9 or 0_1_11, so neighbouring points keep
				/// whatever state they were last sent.
				/// </summary>
				public void Point_0_1_10_Hide()
				{
					_point_0_1_10.PostStateMachineEvent("hide");
				}

				/// <summary>
				/// Points 0_1_9, 0_1_10 and 0_1_11 count upward; the 1_0 run further down uses the
				/// same final digits counting down from 11, but its fields are separate elements.
				/// </summary>
				public void Point_0_1_11_Default()
				{
					_point_0_1_11.PostStateMachineEvent("default");
				}

				/// <summary>
				/// Posting "play" here sends nothing to _point_0_1_10, so stopping or hiding that
				/// point while this one plays needs a call of its own.
				/// </summary>
				public void Point_0_1_11_Play()
				{
					_point_0_1_11.PostStateMachineEvent("play");
				}

				/// <summary>
				/// Static for point 0_1_11 matches the blocks above except for the field name,
				/// which is the one thing to check when copying a block.
				/// </summary>
				public void Point_0_1_11_Static()
				{
					_point_0_1_11.PostStateMachineEvent("static");
				}

				/// <summary>
				/// The method returns void and discards nothing visible to the caller, so a caller
				/// gets no sign back about whether the hide event was handled.
				/// </summary>
				public void Point_0_1_11_Hide()
				{
					_point_0_1_11.PostStateMachineEvent("hide");
				}

				/// <summary>
				/// In this group the numbers count down from 5 to 1, unlike the groups around it.
				/// The order of these methods has no effect at runtime, because each call posts
				/// only to its own point.
				/// </summary>
				public void Point_0_5_5_Default()
				{
					// Point_0_5_5_Default posts "default" to _point_0_5_5; the last digit drops by
					// one per block, 5, 4, 3, 2, 1, giving five points and twenty methods in this
					// run.
					_point_0_5_5.PostStateMachineEvent("default");
				}

				public void Point_0_5_5_Play()
				{
					// To play several points of this run, a caller posts "play" to each one in
					// turn; no method here covers the run as a whole.
					_point_0_5_5.PostStateMachineEvent("play");
				}

				public void Point_0_5_5_Static()
				{
					_point_0_5_5.PostStateMachineEvent("static");
				}

				public void Point_0_5_5_Hide()
				{
					// "hide" is one of the four states, like the others. Showing the point again
					// means posting one of the other three events; the shown code has no separate
					// show method.
					_point_0_5_5.PostStateMachineEvent("hide");
				}

				/// <summary>
				/// Block for 0_5_4: its event literals match the 0_5_5 block word for word, so the
				/// field name is the only thing that tells the two apart.
				/// </summary>
				public void Point_0_5_4_Default()
				{
					_point_0_5_4.PostStateMachineEvent("default");
				}

				public void Point_0_5_4_Play()
				{
					_point_0_5_4.PostStateMachineEvent("play");
				}

				public void Point_0_5_4_Static()
				{
					_point_0_5_4.PostStateMachineEvent("static");
				}

				public void Point_0_5_4_Hide()
				{
					_point_0_5_4.PostStateMachineEvent("hide");
				}

				/// <summary>
				/// Point 0_5_3 sits in the middle of the five-point run; its four methods post to
				/// _point_0_5_3 only.
				/// </summary>
				public void Point_0_5_3_Default()
				{
					_point_0_5_3.PostStateMachineEvent("default");
				}

				public void Point_0_5_3_Play()
				{
					_point_0_5_3.PostStateMachineEvent("play");
				}

				public void Point_0_5_3_Static()
				{
					_point_0_5_3.PostStateMachineEvent("static");
				}

				public void Point_0_5_3_Hide()
				{
					_point_0_5_3.PostStateMachineEvent("hide");
				}

				/// <summary>
				/// Point 0_5_2. Nothing here checks that an event is valid for the point's current
				/// state before posting; that rule lives in the point's state machine.
				/// </summary>
				public void Point_0_5_2_Default()
				{
					_point_0_5_2.PostStateMachineEvent("default");
				}

				public void Point_0_5_2_Play()
				{
					_point_0_5_2.PostStateMachineEvent("play");
				}

				public void Point_0_5_2_Static()
				{
					_point_0_5_2.PostStateMachineEvent("static");
				}

				public void Point_0_5_2_Hide()
				{
					_point_0_5_2.PostStateMachineEvent("hide");
				}

				/// <summary>
				/// Point 0_5_1 closes the descending run; the block that follows starts the 5_0 run
				/// at 1 and counts up to 5.
				/// </summary>
				public void Point_0_5_1_Default()
				{
					_point_0_5_1.PostStateMachineEvent("default");
				}

				public void Point_0_5_1_Play()
				{
					_point_0_5_1.PostStateMachineEvent("play");
				}

				public void Point_0_5_1_Static()
				{
					_point_0_5_1.PostStateMachineEvent("static");
				}

				public void Point_0_5_1_Hide()
				{
					_point_0_5_1.PostStateMachineEvent("hide");
				}

				/// <summary>
				/// This group uses the same digits as the _point_0_5_* group with the first two
				/// swapped, but each method works on its own field. The two groups are separate
				/// points and must not be merged.
				/// </summary>
				public void Point_5_0_1_Default()
				{
					// Because this run counts 1 to 5, its first block carries the digits of the
					// last 0_5 block with the first two numbers swapped: _point_5_0_1 against
					// _point_0_5_1.
					_point_5_0_1.PostStateMachineEvent("default");
				}

				public void Point_5_0_1_Play()
				{
					// For example, Point_5_0_1_Play and Point_0_5_1_Play both post "play", but to
					// _point_5_0_1 and _point_0_5_1 respectively, two separate elements.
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

				public void Point_5_0_3_Default()
				{
					// Point 5_0_3 is the middle point of the five-point 5_0 run, third counting up
					// from 1.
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
				/// Point 5_0_5 ends the 5_0 run: five points and twenty methods, the same count as
				/// the 0_5 run.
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
				/// This group counts down from 11 to 1. Callers that move progress along the map
				/// step through these points in whatever order they choose; the methods here
				/// enforce no order.
				/// </summary>
				public void Point_1_0_11_Default()
				{
					// The 1_0 run counts down from 11 to 1: eleven points, so forty-four methods,
					// each posting one of the four events to its own field.
					_point_1_0_11.PostStateMachineEvent("default");
				}

				public void Point_1_0_11_Play()
				{
					// Point_1_0_11_Play posts "play" to _point_1_0_11; the matching digits in
					// Point_0_1_11_Play post to _point_0_1_11, a different element.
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
				/// Blocks follow the order 11, 10, 9 and so on, so the block for an index is found
				/// by counting down from the top of the run; for example 1_0_7 is the fifth block.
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

				/// <summary>
				/// Point 1_0_9 ends in the same digit as _point_0_1_9 near the top, but the first
				/// two numbers are swapped, so the fields differ.
				/// </summary>
				public void Point_1_0_9_Default()
				{
					_point_1_0_9.PostStateMachineEvent("default");
				}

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
				/// Point 1_0_8; its methods post without reading the point's current state first,
				/// as do the other blocks.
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

				/// <summary>
				/// Point_1_0_7_Hide posts "hide" to _point_1_0_7 and changes nothing on
				/// _point_1_0_6 or _point_1_0_8.
				/// </summary>
				public void Point_1_0_7_Hide()
				{
					_point_1_0_7.PostStateMachineEvent("hide");
				}

				/// <summary>
				/// Point 1_0_6, the sixth block counting down from 11.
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
				/// Point 1_0_5. From here down, the run's indices 5 to 1 overlap the index range of
				/// the 0_5, 5_0 and 1_5 runs, but all these fields are distinct.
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
				/// Point 1_0_1 is the eleventh and last block of the run that counts down from 11.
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
				/// Each event is posted to exactly one point. Changing several points at once, such
				/// as hiding a whole group, takes one call per point.
				/// </summary>
				public void Point_1_5_1_Default()
				{
					// The 1_5 run counts up from 1 to 5, like the 5_0 run: five points and twenty
					// methods.
					_point_1_5_1.PostStateMachineEvent("default");
				}

				public void Point_1_5_1_Play()
				{
					// Point_1_5_1_Play posts "play" to _point_1_5_1; _point_1_0_1 above shares the
					// last digit but is a different field.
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
				/// Point 1_5_3 is the middle point of this five-point run.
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
				/// Point 1_5_5 ends the 1_5 run; the next block starts the seventeen-point 0_2 run
				/// at 1.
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
				/// This is the longest run on the map, points 1 to 17. Any loop or table built over
				/// these methods must cover all seventeen; the indices are not stored anywhere in
				/// the shown code.
				/// </summary>
				public void Point_0_2_1_Default()
				{
					// Seventeen points times four events gives sixty-eight methods in the 0_2 run;
					// Point_0_2_1_Default is the first of them.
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
				/// Point 0_2_5. Its place in the run matches its last digit, since this run counts
				/// up from 1 with no gaps up to 17.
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
				/// Point 0_2_8. The four literals are the same as in the other runs, so no event
				/// name tells which run a point belongs to; only the field does.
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
				/// Point 0_2_10 starts the two-figure indices, so _point_0_2_1 and _point_0_2_10
				/// differ only by a trailing 0, an easy slip when copying a block.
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
				/// Point 0_2_12 has a counterpart with swapped first digits, _point_2_0_12, at the
				/// end of the 2_0 run below.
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
				/// Point 0_2_17 is the last and highest index of the 0_2 run.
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
				/// This group mirrors the _point_0_2_* indices but counts down, and the shown
				/// methods stop at 12. Points 11 and below in this group have no methods here.
				/// </summary>
				public void Point_2_0_17_Default()
				{
					// The 2_0 run starts at 17 and counts down, so its first block has the digits
					// of the last 0_2 block with the first two numbers swapped: _point_2_0_17
					// against _point_0_2_17.
					_point_2_0_17.PostStateMachineEvent("default");
				}

				public void Point_2_0_17_Play()
				{
					// Point_2_0_17_Play posts "play" to _point_2_0_17 only; a play on
					// _point_0_2_17 needs its own call.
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
				/// Point 2_0_15, third block counting down from 17.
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
				/// Point 2_0_12, sixth block counting down from 17: 17, 16, 15, 14, 13, 12.
				/// </summary>
				public void Point_2_0_12_Default()
				{
					_point_2_0_12.PostStateMachineEvent("default");
				}

				public void Point_2_0_12_Play()
				{
					// Posting "play" here leaves the other 2_0 points as they were; a caller
					// stepping through the run sends one call per point.
					_point_2_0_12.PostStateMachineEvent("play");
				}

				public void Point_2_0_12_Static()
				{
					// As with every other point, "static" only posts the event. Whether the point
					// freezes on its current frame or on a fixed frame is decided by the
					// animation's state machine, not by this method.
					_point_2_0_12.PostStateMachineEvent("static");
				}

				public void Point_2_0_12_Hide()
				{
					// Hide for 2_0_12 posts to _point_2_0_12; a hide on _point_0_2_12, the
					// swapped-digit counterpart, needs the separate Point_0_2_12_Hide call.
					_point_2_0_12.PostStateMachineEvent("hide");
				}
	}
}
