/*
 * Looks up the named nodes of a loaded scene and stores each in a field of the popup, so the rest
 * of the popup can work with typed node references instead of searching by id. The ids are
 * searched under _sceneObject, under the "map" node, or under nodes found earlier, so a child can
 * only be looked up after its parent has been assigned. The requested generic type (ControlNode,
 * ButtonNode, ContainerNode, RenderTargetNode, text and widget nodes) must match the node the
 * scene holds under each id. After all lookups, the base class's InitializeComponents runs last.
 */
using Com.Alravex.SM.Machines.MyDearPuppyServer.View.UI.MapsPopup;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using ContentSystem;
using BRITEVEX.AnimationPlayer.Contracts;
using Monosyne.Content;
using Monosyne.Scene.V3.Actions;
using BRITEVEX.MyDearPuppyMap.Client.MachineLogic;
using BRITEVEX.Utils;
using Com.Alravex.SM.Machines.MyDearPuppyServer.Animations;
using Monosyne.Components;
using SF.Common.UI.Scene;
using BRITEVEX.TextValueFormatter.Contracts;

namespace BRITEVEX.MyDearPuppyMap.UI.View.LucyCasino
{
    public partial class LucyCasinoMapSelectionPopup : PopupV3<bool>, IAnimationPlayerLogger, IMapSelectionPopup
    {
        /// <summary>
        /// Fills every node field in one pass and then hands control to the base implementation.
        /// The order has three tiers: the two lookups on _sceneObject come first, then the lookups
        /// under _map, and then the lookups under the render target, tooltip and confirmation nodes
        /// found in the second tier. The string ids are the only link to the scene, so renaming a
        /// node in the scene or here without the other breaks that field's lookup.
        /// </summary>
        protected override void InitializeComponents()
        {
            // Only these two ids are searched on _sceneObject itself. Every later lookup that uses
            // _map depends on this line running first, because _map is the root of those searches.
            _map = _sceneObject.FindById<ControlNode>("map");
            _holder_puppyGame = _sceneObject.FindById<ControlNode>("holder_puppyGame");
            // From here most lookups search under _map rather than the whole scene, so ids only
            // need to be found inside the "map" subtree.
            _btn_info = _map.FindById<ButtonNode>("btn_info");
            // This text node is requested as MultilineBitmapTextNode, while txt_jackpot further
            // down is requested as the single-line BitmapTextNode, so the scene node types differ
            // between the two text fields.
            _txt_averageBet = _map.FindById<MultilineBitmapTextNode>("txt_averageBet");
            // The way ids come in ordered pairs of the digits 0 to 5, each pair present in both
            // orders. For example, way_1_2 and way_2_1 are separate nodes with separate fields.
            // There are 24 way lookups covering 12 unordered pairs, and every one of them is typed
            // as ControlNode.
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
            _way_0_1 = _map.FindById<ControlNode>("way_0_1");
            _way_1_0 = _map.FindById<ControlNode>("way_1_0");
            // Each point id has three numbers: the first two match one of the way pairs, and the
            // third is a running index. For a pair listed in both orders, the two groups have the
            // same size. For example, point_0_1_1 to point_0_1_11 and point_1_0_11 to point_1_0_1
            // each have 11 entries. This block is written in ascending index order and its reverse
            // partner in descending order.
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
            // The 0_5 group has only five entries, 5 down to 1, while its partner 5_0 below runs 1
            // to 5. Group sizes seen here are 5, 11 or 17, and the size is the same for both
            // orders of a pair.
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
            // This is the reverse partner of the 0_1 block above, with the same 11 indices listed
            // from 11 down to 1. Keeping both groups the same size matters to any code that walks
            // them in parallel.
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
            // The 0_2 group is one of the 17-entry groups, indices 1 through 17. Its reverse
            // partner, 2_0, follows directly and lists 17 down to 1.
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
            // The five-entry groups for 5_1, 1_2, 2_1, 2_5 and 5_2 follow one another here. Within
            // each pair the two directions are listed in opposite index order.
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
            // The 2_3 group and its reverse 3_2 each hold 11 entries. The forward group is listed
            // ascending and the reverse descending, the same pattern as the 0_1 and 1_0 groups.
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
            // The five-entry groups for 5_3, 3_5, 3_4 and 4_3 come next. Like all the point nodes,
            // they are fetched as plain ControlNode.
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
            // The 4_0 and 0_4 groups have 11 entries each. 4_0 is listed from 1 to 11 and 0_4 from
            // 11 to 1.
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
            // The 3_0 and 0_3 groups are the other 17-entry pair besides 0_2 and 2_0. Together
            // they bring the point groups to 24, one for each way id.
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
            // The last two five-entry groups, 5_4 and 4_5, close the list of point lookups. Each
            // of these assignments reads only _map and its own id.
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
            // Unlike the indexed point nodes, these six ids carry a single digit from 0 to 5, the
            // same digits used in the way and point ids. They are requested as ContainerNode, not
            // ControlNode.
            _point_0 = _map.FindById<ContainerNode>("point_0");
            _point_1 = _map.FindById<ContainerNode>("point_1");
            _point_2 = _map.FindById<ContainerNode>("point_2");
            _point_3 = _map.FindById<ContainerNode>("point_3");
            _point_4 = _map.FindById<ContainerNode>("point_4");
            _point_5 = _map.FindById<ContainerNode>("point_5");
            // Both the back button here and btn_info above are requested as ButtonNode, the type
            // the popup needs for clickable nodes.
            _btn_backToGame = _map.FindById<ButtonNode>("btn_backToGame");
            _title = _map.FindById<ControlNode>("title");
            // The six item buttons are looked up in the order 1, 2, 3, 4, 0, 5. Each is an
            // independent assignment keyed by its literal id, so the listing order does not decide
            // which field gets which node.
            _item_1 = _map.FindById<ButtonNode>("item_1");
            _item_2 = _map.FindById<ButtonNode>("item_2");
            _item_3 = _map.FindById<ButtonNode>("item_3");
            _item_4 = _map.FindById<ButtonNode>("item_4");
            _item_0 = _map.FindById<ButtonNode>("item_0");
            _item_5 = _map.FindById<ButtonNode>("item_5");
            _txt_jackpot = _map.FindById<BitmapTextNode>("txt_jackpot");
            // This render target is stored so that its inner node render_2 can be searched within
            // it further down. This line must therefore stay above that lookup.
            _render_target_2 = _map.FindById<RenderTargetNode>("render_target_2");
            // Seven sound ids are fetched here as ControlNode: one select node and one node per
            // item digit 0 to 5, matching the six item buttons. A further sound_bg node is looked
            // up separately below.
            _sound_select = _map.FindById<ControlNode>("sound_select");
            _sound_item0 = _map.FindById<ControlNode>("sound_item0");
            _sound_item1 = _map.FindById<ControlNode>("sound_item1");
            _sound_item2 = _map.FindById<ControlNode>("sound_item2");
            _sound_item3 = _map.FindById<ControlNode>("sound_item3");
            _sound_item4 = _map.FindById<ControlNode>("sound_item4");
            _sound_item5 = _map.FindById<ControlNode>("sound_item5");
            _shadow = _map.FindById<ControlNode>("shadow");
            // There are five static chip nodes numbered 1 to 5, plus a single chips_fly node, all
            // typed as ControlNode.
            _chips_static_1 = _map.FindById<ControlNode>("chips_static_1");
            _chips_static_2 = _map.FindById<ControlNode>("chips_static_2");
            _chips_static_3 = _map.FindById<ControlNode>("chips_static_3");
            _chips_static_4 = _map.FindById<ControlNode>("chips_static_4");
            _chips_static_5 = _map.FindById<ControlNode>("chips_static_5");
            _chips_fly = _map.FindById<ControlNode>("chips_fly");
            // The five pin ids are requested as ContainerNode, like the numbered point containers,
            // and use the ids exactly as written in the scene.
            _london_pin = _map.FindById<ContainerNode>("london_pin");
            _monte_carlo_pin = _map.FindById<ContainerNode>("monte_carlo_pin");
            _joburg_pin = _map.FindById<ContainerNode>("joburg_pin");
            _sydney_pin = _map.FindById<ContainerNode>("sydney_pin");
            _macau_pin = _map.FindById<ContainerNode>("macau_pin");
            // These five holders are numbered 1 to 5 and live under _map. This is separate from
            // _holder_puppyGame, which was searched on the whole scene.
            _holder_1 = _map.FindById<ContainerNode>("holder_1");
            _holder_2 = _map.FindById<ContainerNode>("holder_2");
            _holder_3 = _map.FindById<ContainerNode>("holder_3");
            _holder_4 = _map.FindById<ContainerNode>("holder_4");
            _holder_5 = _map.FindById<ContainerNode>("holder_5");
            // Both render targets, like render_target_2, are parents of later lookups: render_22
            // and render_21 are searched inside them. They must be assigned before those lines
            // run.
            _render_target_22 = _map.FindById<RenderTargetNode>("render_target_22");
            _render_target_21 = _map.FindById<RenderTargetNode>("render_target_21");
            _sound_bg = _map.FindById<ControlNode>("sound_bg");
            _jet_moves_one_position = _map.FindById<ControlNode>("jet_moves_one_position");
            _userItem = _map.FindById<ControlNode>("userItem");
            // _tooltips and _tooltip_jackPot are each needed as the search root for one touch
            // widget further down. Removing or reordering these lines would leave those later
            // lookups without a parent node.
            _tooltips = _map.FindById<ControlNode>("tooltips");
            _tooltip_jackPot = _map.FindById<ControlNode>("tooltip_jackPot");
            // The confirmation node is the root for the final five lookups, which cover the color
            // correction node, the parts and process icons, and the yes and no buttons.
            _confirmation = _map.FindById<ControlNode>("confirmation");
            // This is the third tier of lookups. Each inner render node is searched within its own
            // render target rather than within _map, so the three render target assignments above
            // must come first.
            _render_2 = _render_target_2.FindById<ControlNode>("render_2");
            _render_22 = _render_target_22.FindById<ControlNode>("render_22");
            _render_21 = _render_target_21.FindById<ControlNode>("render_21");
            // Both touch nodes are requested as WidgetNode, not ButtonNode. Each is searched under
            // its tooltip parent.
            _btn_touch = _tooltips.FindById<WidgetNode>("btn_touch");
            _btn_jpTouch = _tooltip_jackPot.FindById<WidgetNode>("btn_jpTouch");
            // From here the lookups search under _confirmation rather than _map, so the assignment
            // of _confirmation above must stay before these lines.
            _a = _confirmation.FindById<ColorCorrectionNode>("a");
            _parts = _confirmation.FindById<ControlNode>("parts");
            _process_icons = _confirmation.FindById<ControlNode>("process_icons");
            // The yes and no buttons are found inside the confirmation subtree. An id with the
            // same name elsewhere under _map is not what these lines search.
            _btn_yes = _confirmation.FindById<ButtonNode>("btn_yes");
            _btn_no = _confirmation.FindById<ButtonNode>("btn_no");
            // The base implementation runs only after every field has been assigned. That way,
            // whatever it does afterwards finds these references already in place.
            base.InitializeComponents();
        }

    }
}
