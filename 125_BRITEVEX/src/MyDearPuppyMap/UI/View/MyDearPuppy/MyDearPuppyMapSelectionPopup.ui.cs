/*
 * Binds the nodes of this popup's scene to typed fields by looking each one up by its string id.
 * The map node and the game holder come from the scene object, most other nodes are found through
 * the map, and a few buttons are found through the tooltip and confirmation nodes. The lookups run
 * in dependency order, so each parent is assigned before anything is searched through it. The base
 * initialization runs only after every field has been set. The popup derives from PopupV3 with a
 * bool type argument.
 */
using SF.Common.UI;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Components;
using Monosyne.Ext;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.Common.UI;
using BRITEVEX.Common.UI.UiCommon;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.TextFormatter.Contracts;
using BRITEVEX.Common.Carousels;

namespace BRITEVEX.MyDearPuppyMap.UI.View.MyDearPuppy
{
	public partial class MyDearPuppyMapSelectionPopup : PopupV3<bool>, IAnimationPlayerLogger, IMapSelectionPopup
	{
		/// <summary>
		/// Fills every node field in one pass and then hands off to the base initialization. The
		/// generic argument of each FindById call fixes the node type the field receives. Buttons
		/// come back as ButtonNode, the two text fields as MultilineBitmapTextNode, the six
		/// numbered point groups as ContainerNode, the two touch areas as WidgetNode, and
		/// everything else as ControlNode. Changing a node's type in the scene means changing both
		/// the argument here and the field.
		/// </summary>
		protected override void InitializeComponents()
		{
			// The map is looked up first because almost every later lookup goes through _map.
			// Moving this line down would make those calls run on an unassigned field.
			_map = _sceneObject.FindById<ControlNode>("map");
			// This lookup and the map's are the only two made on the scene object itself rather
			// than on a child node.
			_holder_puppyGame = _sceneObject.FindById<ControlNode>("holder_puppyGame");
			// The six item buttons use ids item_0 through item_5. That count matches the six point
			// containers and the six item sound nodes bound further down.
			_item_0 = _map.FindById<ButtonNode>("item_0");
			_item_1 = _map.FindById<ButtonNode>("item_1");
			_item_2 = _map.FindById<ButtonNode>("item_2");
			_item_3 = _map.FindById<ButtonNode>("item_3");
			_item_4 = _map.FindById<ButtonNode>("item_4");
			_item_5 = _map.FindById<ButtonNode>("item_5");
			// These buttons and text fields are all resolved through _map, so the ids only need to
			// be found from the map node.
			_btn_info = _map.FindById<ButtonNode>("btn_info");
			// The two text fields are bound as MultilineBitmapTextNode rather than ControlNode.
			// Code that sets their text relies on that node type.
			_txt_averageBet = _map.FindById<MultilineBitmapTextNode>("txt_averageBet");
			_txt_jackpot = _map.FindById<MultilineBitmapTextNode>("txt_jackpot");
			// The title is bound as a plain ControlNode, with no button or text behaviour.
			_title = _map.FindById<ControlNode>("title");
			// Here begins a long run of numbered point nodes. Each id has two leading indices and
			// a running number. A group and its mirror, with the two indices swapped, always have
			// the same run length, e.g. 0_1 and 1_0 both run to 11, 0_2 and 2_0 to 17. Some groups
			// are listed in descending order.
			_point_0_1_1 = _map.FindById<ControlNode>("point_0_1_1");
			_point_0_1_2 = _map.FindById<ControlNode>("point_0_1_2");
			_point_0_1_3 = _map.FindById<ControlNode>("point_0_1_3");
			_point_0_1_4 = _map.FindById<ControlNode>("point_0_1_4");
			_point_0_1_5 = _map.FindById<ControlNode>("point_0_1_5");
			_point_0_1_6 = _map.FindById<ControlNode>("point_0_1_6");
			_point_0_1_7 = _map.FindById<ControlNode>("point_0_1_7");
			_point_0_1_8 = _map.FindById<ControlNode>("point_0_1_8");
			_point_0_1_9 = _map.FindById<ControlNode>("point_0_1_9");
			_point_0_1_10 = _map.FindById<ControlNode>("point_0_1_10");
			_point_0_1_11 = _map.FindById<ControlNode>("point_0_1_11");
			// Group 0_5 is listed from 5 down to 1, while its mirror 5_0 below runs from 1 up to
			// 5. The listing order has no effect on the bindings, since each field gets its own
			// id.
			_point_0_5_5 = _map.FindById<ControlNode>("point_0_5_5");
			_point_0_5_4 = _map.FindById<ControlNode>("point_0_5_4");
			_point_0_5_3 = _map.FindById<ControlNode>("point_0_5_3");
			_point_0_5_2 = _map.FindById<ControlNode>("point_0_5_2");
			_point_0_5_1 = _map.FindById<ControlNode>("point_0_5_1");
			_point_5_0_1 = _map.FindById<ControlNode>("point_5_0_1");
			_point_5_0_2 = _map.FindById<ControlNode>("point_5_0_2");
			_point_5_0_3 = _map.FindById<ControlNode>("point_5_0_3");
			_point_5_0_4 = _map.FindById<ControlNode>("point_5_0_4");
			_point_5_0_5 = _map.FindById<ControlNode>("point_5_0_5");
			// Group 1_0 mirrors 0_1 above and has the same eleven entries, listed from 11 down to
			// 1.
			_point_1_0_11 = _map.FindById<ControlNode>("point_1_0_11");
			_point_1_0_10 = _map.FindById<ControlNode>("point_1_0_10");
			_point_1_0_9 = _map.FindById<ControlNode>("point_1_0_9");
			_point_1_0_8 = _map.FindById<ControlNode>("point_1_0_8");
			_point_1_0_7 = _map.FindById<ControlNode>("point_1_0_7");
			_point_1_0_6 = _map.FindById<ControlNode>("point_1_0_6");
			_point_1_0_5 = _map.FindById<ControlNode>("point_1_0_5");
			_point_1_0_4 = _map.FindById<ControlNode>("point_1_0_4");
			_point_1_0_3 = _map.FindById<ControlNode>("point_1_0_3");
			_point_1_0_2 = _map.FindById<ControlNode>("point_1_0_2");
			_point_1_0_1 = _map.FindById<ControlNode>("point_1_0_1");
			_point_1_5_1 = _map.FindById<ControlNode>("point_1_5_1");
			_point_1_5_2 = _map.FindById<ControlNode>("point_1_5_2");
			_point_1_5_3 = _map.FindById<ControlNode>("point_1_5_3");
			_point_1_5_4 = _map.FindById<ControlNode>("point_1_5_4");
			_point_1_5_5 = _map.FindById<ControlNode>("point_1_5_5");
			// Group 0_2 and its mirror 2_0 are the longest groups, with seventeen entries each.
			// The other 17-long pair is 0_3 and 3_0.
			_point_0_2_1 = _map.FindById<ControlNode>("point_0_2_1");
			_point_0_2_2 = _map.FindById<ControlNode>("point_0_2_2");
			_point_0_2_3 = _map.FindById<ControlNode>("point_0_2_3");
			_point_0_2_4 = _map.FindById<ControlNode>("point_0_2_4");
			_point_0_2_5 = _map.FindById<ControlNode>("point_0_2_5");
			_point_0_2_6 = _map.FindById<ControlNode>("point_0_2_6");
			_point_0_2_7 = _map.FindById<ControlNode>("point_0_2_7");
			_point_0_2_8 = _map.FindById<ControlNode>("point_0_2_8");
			_point_0_2_9 = _map.FindById<ControlNode>("point_0_2_9");
			_point_0_2_10 = _map.FindById<ControlNode>("point_0_2_10");
			_point_0_2_11 = _map.FindById<ControlNode>("point_0_2_11");
			_point_0_2_12 = _map.FindById<ControlNode>("point_0_2_12");
			_point_0_2_13 = _map.FindById<ControlNode>("point_0_2_13");
			_point_0_2_14 = _map.FindById<ControlNode>("point_0_2_14");
			_point_0_2_15 = _map.FindById<ControlNode>("point_0_2_15");
			_point_0_2_16 = _map.FindById<ControlNode>("point_0_2_16");
			_point_0_2_17 = _map.FindById<ControlNode>("point_0_2_17");
			_point_2_0_17 = _map.FindById<ControlNode>("point_2_0_17");
			_point_2_0_16 = _map.FindById<ControlNode>("point_2_0_16");
			_point_2_0_15 = _map.FindById<ControlNode>("point_2_0_15");
			_point_2_0_14 = _map.FindById<ControlNode>("point_2_0_14");
			_point_2_0_13 = _map.FindById<ControlNode>("point_2_0_13");
			_point_2_0_12 = _map.FindById<ControlNode>("point_2_0_12");
			_point_2_0_11 = _map.FindById<ControlNode>("point_2_0_11");
			_point_2_0_10 = _map.FindById<ControlNode>("point_2_0_10");
			_point_2_0_9 = _map.FindById<ControlNode>("point_2_0_9");
			_point_2_0_8 = _map.FindById<ControlNode>("point_2_0_8");
			_point_2_0_7 = _map.FindById<ControlNode>("point_2_0_7");
			_point_2_0_6 = _map.FindById<ControlNode>("point_2_0_6");
			_point_2_0_5 = _map.FindById<ControlNode>("point_2_0_5");
			_point_2_0_4 = _map.FindById<ControlNode>("point_2_0_4");
			_point_2_0_3 = _map.FindById<ControlNode>("point_2_0_3");
			_point_2_0_2 = _map.FindById<ControlNode>("point_2_0_2");
			_point_2_0_1 = _map.FindById<ControlNode>("point_2_0_1");
			// Groups 5_1, 1_2, 2_1, 2_5 and 5_2 each hold five entries. Their directions alternate
			// between descending and ascending.
			_point_5_1_5 = _map.FindById<ControlNode>("point_5_1_5");
			_point_5_1_4 = _map.FindById<ControlNode>("point_5_1_4");
			_point_5_1_3 = _map.FindById<ControlNode>("point_5_1_3");
			_point_5_1_2 = _map.FindById<ControlNode>("point_5_1_2");
			_point_5_1_1 = _map.FindById<ControlNode>("point_5_1_1");
			_point_1_2_1 = _map.FindById<ControlNode>("point_1_2_1");
			_point_1_2_2 = _map.FindById<ControlNode>("point_1_2_2");
			_point_1_2_3 = _map.FindById<ControlNode>("point_1_2_3");
			_point_1_2_4 = _map.FindById<ControlNode>("point_1_2_4");
			_point_1_2_5 = _map.FindById<ControlNode>("point_1_2_5");
			_point_2_1_5 = _map.FindById<ControlNode>("point_2_1_5");
			_point_2_1_4 = _map.FindById<ControlNode>("point_2_1_4");
			_point_2_1_3 = _map.FindById<ControlNode>("point_2_1_3");
			_point_2_1_2 = _map.FindById<ControlNode>("point_2_1_2");
			_point_2_1_1 = _map.FindById<ControlNode>("point_2_1_1");
			_point_2_5_1 = _map.FindById<ControlNode>("point_2_5_1");
			_point_2_5_2 = _map.FindById<ControlNode>("point_2_5_2");
			_point_2_5_3 = _map.FindById<ControlNode>("point_2_5_3");
			_point_2_5_4 = _map.FindById<ControlNode>("point_2_5_4");
			_point_2_5_5 = _map.FindById<ControlNode>("point_2_5_5");
			_point_5_2_5 = _map.FindById<ControlNode>("point_5_2_5");
			_point_5_2_4 = _map.FindById<ControlNode>("point_5_2_4");
			_point_5_2_3 = _map.FindById<ControlNode>("point_5_2_3");
			_point_5_2_2 = _map.FindById<ControlNode>("point_5_2_2");
			_point_5_2_1 = _map.FindById<ControlNode>("point_5_2_1");
			// Group 2_3 and its mirror 3_2 hold eleven entries each, the same length as the 0_1
			// and 0_4 pairs.
			_point_2_3_1 = _map.FindById<ControlNode>("point_2_3_1");
			_point_2_3_2 = _map.FindById<ControlNode>("point_2_3_2");
			_point_2_3_3 = _map.FindById<ControlNode>("point_2_3_3");
			_point_2_3_4 = _map.FindById<ControlNode>("point_2_3_4");
			_point_2_3_5 = _map.FindById<ControlNode>("point_2_3_5");
			_point_2_3_6 = _map.FindById<ControlNode>("point_2_3_6");
			_point_2_3_7 = _map.FindById<ControlNode>("point_2_3_7");
			_point_2_3_8 = _map.FindById<ControlNode>("point_2_3_8");
			_point_2_3_9 = _map.FindById<ControlNode>("point_2_3_9");
			_point_2_3_10 = _map.FindById<ControlNode>("point_2_3_10");
			_point_2_3_11 = _map.FindById<ControlNode>("point_2_3_11");
			_point_3_2_11 = _map.FindById<ControlNode>("point_3_2_11");
			_point_3_2_10 = _map.FindById<ControlNode>("point_3_2_10");
			_point_3_2_9 = _map.FindById<ControlNode>("point_3_2_9");
			_point_3_2_8 = _map.FindById<ControlNode>("point_3_2_8");
			_point_3_2_7 = _map.FindById<ControlNode>("point_3_2_7");
			_point_3_2_6 = _map.FindById<ControlNode>("point_3_2_6");
			_point_3_2_5 = _map.FindById<ControlNode>("point_3_2_5");
			_point_3_2_4 = _map.FindById<ControlNode>("point_3_2_4");
			_point_3_2_3 = _map.FindById<ControlNode>("point_3_2_3");
			_point_3_2_2 = _map.FindById<ControlNode>("point_3_2_2");
			_point_3_2_1 = _map.FindById<ControlNode>("point_3_2_1");
			// Groups 5_3, 3_5, 3_4 and 4_3 hold five entries each.
			_point_5_3_1 = _map.FindById<ControlNode>("point_5_3_1");
			_point_5_3_2 = _map.FindById<ControlNode>("point_5_3_2");
			_point_5_3_3 = _map.FindById<ControlNode>("point_5_3_3");
			_point_5_3_4 = _map.FindById<ControlNode>("point_5_3_4");
			_point_5_3_5 = _map.FindById<ControlNode>("point_5_3_5");
			_point_3_5_5 = _map.FindById<ControlNode>("point_3_5_5");
			_point_3_5_4 = _map.FindById<ControlNode>("point_3_5_4");
			_point_3_5_3 = _map.FindById<ControlNode>("point_3_5_3");
			_point_3_5_2 = _map.FindById<ControlNode>("point_3_5_2");
			_point_3_5_1 = _map.FindById<ControlNode>("point_3_5_1");
			_point_3_4_1 = _map.FindById<ControlNode>("point_3_4_1");
			_point_3_4_2 = _map.FindById<ControlNode>("point_3_4_2");
			_point_3_4_3 = _map.FindById<ControlNode>("point_3_4_3");
			_point_3_4_4 = _map.FindById<ControlNode>("point_3_4_4");
			_point_3_4_5 = _map.FindById<ControlNode>("point_3_4_5");
			_point_4_3_5 = _map.FindById<ControlNode>("point_4_3_5");
			_point_4_3_4 = _map.FindById<ControlNode>("point_4_3_4");
			_point_4_3_3 = _map.FindById<ControlNode>("point_4_3_3");
			_point_4_3_2 = _map.FindById<ControlNode>("point_4_3_2");
			_point_4_3_1 = _map.FindById<ControlNode>("point_4_3_1");
			// Group 3_0 mirrors 0_3 further down, and both run to 17.
			_point_3_0_1 = _map.FindById<ControlNode>("point_3_0_1");
			_point_3_0_2 = _map.FindById<ControlNode>("point_3_0_2");
			_point_3_0_3 = _map.FindById<ControlNode>("point_3_0_3");
			_point_3_0_4 = _map.FindById<ControlNode>("point_3_0_4");
			_point_3_0_5 = _map.FindById<ControlNode>("point_3_0_5");
			_point_3_0_6 = _map.FindById<ControlNode>("point_3_0_6");
			_point_3_0_7 = _map.FindById<ControlNode>("point_3_0_7");
			_point_3_0_8 = _map.FindById<ControlNode>("point_3_0_8");
			_point_3_0_9 = _map.FindById<ControlNode>("point_3_0_9");
			_point_3_0_10 = _map.FindById<ControlNode>("point_3_0_10");
			_point_3_0_11 = _map.FindById<ControlNode>("point_3_0_11");
			_point_3_0_12 = _map.FindById<ControlNode>("point_3_0_12");
			_point_3_0_13 = _map.FindById<ControlNode>("point_3_0_13");
			_point_3_0_14 = _map.FindById<ControlNode>("point_3_0_14");
			_point_3_0_15 = _map.FindById<ControlNode>("point_3_0_15");
			_point_3_0_16 = _map.FindById<ControlNode>("point_3_0_16");
			_point_3_0_17 = _map.FindById<ControlNode>("point_3_0_17");
			// Group 4_0 runs from 1 up to 11, and its mirror 0_4 follows right after in descending
			// order.
			_point_4_0_1 = _map.FindById<ControlNode>("point_4_0_1");
			_point_4_0_2 = _map.FindById<ControlNode>("point_4_0_2");
			_point_4_0_3 = _map.FindById<ControlNode>("point_4_0_3");
			_point_4_0_4 = _map.FindById<ControlNode>("point_4_0_4");
			_point_4_0_5 = _map.FindById<ControlNode>("point_4_0_5");
			_point_4_0_6 = _map.FindById<ControlNode>("point_4_0_6");
			_point_4_0_7 = _map.FindById<ControlNode>("point_4_0_7");
			_point_4_0_8 = _map.FindById<ControlNode>("point_4_0_8");
			_point_4_0_9 = _map.FindById<ControlNode>("point_4_0_9");
			_point_4_0_10 = _map.FindById<ControlNode>("point_4_0_10");
			_point_4_0_11 = _map.FindById<ControlNode>("point_4_0_11");
			_point_0_4_11 = _map.FindById<ControlNode>("point_0_4_11");
			_point_0_4_10 = _map.FindById<ControlNode>("point_0_4_10");
			_point_0_4_9 = _map.FindById<ControlNode>("point_0_4_9");
			_point_0_4_8 = _map.FindById<ControlNode>("point_0_4_8");
			_point_0_4_7 = _map.FindById<ControlNode>("point_0_4_7");
			_point_0_4_6 = _map.FindById<ControlNode>("point_0_4_6");
			_point_0_4_5 = _map.FindById<ControlNode>("point_0_4_5");
			_point_0_4_4 = _map.FindById<ControlNode>("point_0_4_4");
			_point_0_4_3 = _map.FindById<ControlNode>("point_0_4_3");
			_point_0_4_2 = _map.FindById<ControlNode>("point_0_4_2");
			_point_0_4_1 = _map.FindById<ControlNode>("point_0_4_1");
			// Group 0_3 is the descending mirror of 3_0 above. It is followed by the last two
			// five-entry pairs, 5_4 and 4_5.
			_point_0_3_17 = _map.FindById<ControlNode>("point_0_3_17");
			_point_0_3_16 = _map.FindById<ControlNode>("point_0_3_16");
			_point_0_3_15 = _map.FindById<ControlNode>("point_0_3_15");
			_point_0_3_14 = _map.FindById<ControlNode>("point_0_3_14");
			_point_0_3_13 = _map.FindById<ControlNode>("point_0_3_13");
			_point_0_3_12 = _map.FindById<ControlNode>("point_0_3_12");
			_point_0_3_11 = _map.FindById<ControlNode>("point_0_3_11");
			_point_0_3_10 = _map.FindById<ControlNode>("point_0_3_10");
			_point_0_3_9 = _map.FindById<ControlNode>("point_0_3_9");
			_point_0_3_8 = _map.FindById<ControlNode>("point_0_3_8");
			_point_0_3_7 = _map.FindById<ControlNode>("point_0_3_7");
			_point_0_3_6 = _map.FindById<ControlNode>("point_0_3_6");
			_point_0_3_5 = _map.FindById<ControlNode>("point_0_3_5");
			_point_0_3_4 = _map.FindById<ControlNode>("point_0_3_4");
			_point_0_3_3 = _map.FindById<ControlNode>("point_0_3_3");
			_point_0_3_2 = _map.FindById<ControlNode>("point_0_3_2");
			_point_0_3_1 = _map.FindById<ControlNode>("point_0_3_1");
			_point_5_4_1 = _map.FindById<ControlNode>("point_5_4_1");
			_point_5_4_2 = _map.FindById<ControlNode>("point_5_4_2");
			_point_5_4_3 = _map.FindById<ControlNode>("point_5_4_3");
			_point_5_4_4 = _map.FindById<ControlNode>("point_5_4_4");
			_point_5_4_5 = _map.FindById<ControlNode>("point_5_4_5");
			_point_4_5_5 = _map.FindById<ControlNode>("point_4_5_5");
			_point_4_5_4 = _map.FindById<ControlNode>("point_4_5_4");
			_point_4_5_3 = _map.FindById<ControlNode>("point_4_5_3");
			_point_4_5_2 = _map.FindById<ControlNode>("point_4_5_2");
			_point_4_5_1 = _map.FindById<ControlNode>("point_4_5_1");
			// The six containers point_0 through point_5 are bound as ContainerNode, unlike the
			// numbered point nodes. Their ids share the point_ prefix but carry a single index
			// only.
			_point_0 = _map.FindById<ContainerNode>("point_0");
			_point_1 = _map.FindById<ContainerNode>("point_1");
			_point_2 = _map.FindById<ContainerNode>("point_2");
			_point_3 = _map.FindById<ContainerNode>("point_3");
			_point_4 = _map.FindById<ContainerNode>("point_4");
			_point_5 = _map.FindById<ContainerNode>("point_5");
			// The back button is resolved through _map like the info button, not through the scene
			// object.
			_btn_backToGame = _map.FindById<ButtonNode>("btn_backToGame");
			// The ticket node and the ticket sound node below are separate lookups with separate
			// ids.
			_ticket = _map.FindById<ControlNode>("ticket");
			// The 24 way nodes come in twelve pairs whose two indices are swapped, such as way_1_2
			// and way_2_1. These twelve pairs use the same index pairs as the twelve mirrored
			// point groups above, e.g. way_0_2 and way_2_0 alongside the point groups 0_2 and 2_0.
			_way_1_2 = _map.FindById<ControlNode>("way_1_2");
			_way_2_1 = _map.FindById<ControlNode>("way_2_1");
			_way_4_3 = _map.FindById<ControlNode>("way_4_3");
			_way_3_4 = _map.FindById<ControlNode>("way_3_4");
			_way_1_5 = _map.FindById<ControlNode>("way_1_5");
			_way_5_1 = _map.FindById<ControlNode>("way_5_1");
			_way_5_4 = _map.FindById<ControlNode>("way_5_4");
			_way_4_5 = _map.FindById<ControlNode>("way_4_5");
			_way_0_5 = _map.FindById<ControlNode>("way_0_5");
			_way_5_0 = _map.FindById<ControlNode>("way_5_0");
			_way_2_0 = _map.FindById<ControlNode>("way_2_0");
			_way_0_2 = _map.FindById<ControlNode>("way_0_2");
			_way_3_0 = _map.FindById<ControlNode>("way_3_0");
			_way_0_3 = _map.FindById<ControlNode>("way_0_3");
			_way_2_5 = _map.FindById<ControlNode>("way_2_5");
			_way_5_2 = _map.FindById<ControlNode>("way_5_2");
			_way_3_5 = _map.FindById<ControlNode>("way_3_5");
			_way_5_3 = _map.FindById<ControlNode>("way_5_3");
			_way_2_3 = _map.FindById<ControlNode>("way_2_3");
			_way_3_2 = _map.FindById<ControlNode>("way_3_2");
			_way_0_4 = _map.FindById<ControlNode>("way_0_4");
			_way_4_0 = _map.FindById<ControlNode>("way_4_0");
			// The last way pair, 0_1 and 1_0, uses the same indices as the first point groups
			// bound at the top of the method.
			_way_0_1 = _map.FindById<ControlNode>("way_0_1");
			_way_1_0 = _map.FindById<ControlNode>("way_1_0");
			// The sound nodes are bound as plain ControlNode, like most of the map's children.
			// Their ids are sound_ticket, sound_select, sound_item0 to sound_item5 and sound_bg.
			_sound_ticket = _map.FindById<ControlNode>("sound_ticket");
			_sound_select = _map.FindById<ControlNode>("sound_select");
			// The six item sound ids use no underscore before the digit (sound_item0), unlike the
			// item buttons (item_0). A renamed id must match this exact spelling.
			_sound_item0 = _map.FindById<ControlNode>("sound_item0");
			_sound_item1 = _map.FindById<ControlNode>("sound_item1");
			_sound_item2 = _map.FindById<ControlNode>("sound_item2");
			_sound_item3 = _map.FindById<ControlNode>("sound_item3");
			_sound_item4 = _map.FindById<ControlNode>("sound_item4");
			_sound_item5 = _map.FindById<ControlNode>("sound_item5");
			_sound_bg = _map.FindById<ControlNode>("sound_bg");
			// The tooltip and confirmation parents must be assigned here, before the lookups below
			// that are made through them.
			_userItem = _map.FindById<ControlNode>("userItem");
			_tooltips = _map.FindById<ControlNode>("tooltips");
			_tooltip_jackPot = _map.FindById<ControlNode>("tooltip_jackPot");
			_confirmation = _map.FindById<ControlNode>("confirmation");
			// Both touch areas are bound as WidgetNode. Each is found through its own tooltip
			// parent, so _tooltips and _tooltip_jackPot must already be assigned.
			_btn_touch = _tooltips.FindById<WidgetNode>("btn_touch");
			_btn_jpTouch = _tooltip_jackPot.FindById<WidgetNode>("btn_jpTouch");
			// The yes and no buttons and the process icons are found through _confirmation rather
			// than _map. An id moved out of the confirmation node in the scene would need its
			// lookup changed to match.
			_btn_yes = _confirmation.FindById<ButtonNode>("btn_yes");
			_btn_no = _confirmation.FindById<ButtonNode>("btn_no");
			_process_icons = _confirmation.FindById<ControlNode>("process_icons");
			// Called last so that anything the base initialization triggers sees every field above
			// already assigned. Moving it earlier would run it before these bindings exist.
			base.InitializeComponents();
		}
	
	}
}
