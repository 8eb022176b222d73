/*
 * Binds the popup's scene nodes to typed fields by looking each one up by id, as one part of a
 * partial class whose fields and name constants are declared elsewhere. The lookups walk the tree
 * from the top down: from the scene object to the SagaJackpot container, then to its direct
 * controls and four circle containers, then to the wedges inside each circle, then to each wedge's
 * reward nodes, and finally to the placeholder, coin and gem nodes beneath those. Each level reads
 * fields assigned at the level above, so the order of the statements is a dependency order. The
 * method ends by handing control back to the base class's own InitializeComponents.
 */
using Autofac;
using ContentSystem;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Newtonsoft.Json;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.SagaJackpot.Model;
using BRITEVEX.SagaJackpot.View;
using BRITEVEX.SagaJackpot.View.Interface;
using BRITEVEX.Presenters.Presenter;
namespace BRITEVEX.SagaJackpot.View.Popup
{
    public partial class SagaJackpotWheelMiniGamePopup : SagaJackpotPopupBase, ISagaJackpotWheelMiniGamePopup, IPresenterView, ICustomizableViewItem
    {
        /// <summary>
        /// Overrides the base hook so that every field is filled from the loaded scene. Nothing
        /// here is guarded: each lookup's result is stored as returned and then used as the parent
        /// for deeper lookups. The assignments therefore have to stay in parent-before-child order.
        /// A child lookup moved above the line that sets its parent would run on a field that has
        /// not been assigned yet. Adding a node means finding the right parent field and placing
        /// the new lookup after that parent is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            // Root of every other lookup in this method. The search starts from _sceneObject,
            // which this method reads but never sets, so it must already hold the loaded scene
            // when the override runs. All later searches begin at this container or at one of its
            // descendants.
            _sagaJackpot = _sceneObject.FindById<ContainerNode>("SagaJackpot");
            // The wheel and the lookups below it are all searched from _sagaJackpot, not from
            // _sceneObject. Their ids only have to be unique within that container's subtree.
            _wheel = _sagaJackpot.FindById<ControlNode>("wheel");
            // The four circle containers are looked up before any wedge, because every wedge
            // search starts from one of these fields. Circle 1 is searched for wedge_0 to
            // wedge_15, which is 16 wedges. Circle 2 is searched for wedge_0 to wedge_11, which is
            // 12, and circle 3 for wedge_0 to wedge_7, which is 8.
            _circle_1 = _sagaJackpot.FindById<ContainerNode>("circle_1");
            _circle_2 = _sagaJackpot.FindById<ContainerNode>("circle_2");
            _circle_3 = _sagaJackpot.FindById<ContainerNode>("circle_3");
            // Unlike the other three circles, circle 4 is fetched as a RenderStatesNode rather
            // than a ContainerNode. Its only lookup below is a single wedge_0, so code that treats
            // the circles alike must handle both the different node type and the single wedge.
            _circle_4 = _sagaJackpot.FindById<RenderStatesNode>("circle_4");
            // The button is stored as a ButtonNode so that its text child can be searched from it
            // below. The remaining controls on the next lines are all typed ControlNode.
            _btn = _sagaJackpot.FindById<ButtonNode>("btn");
            _soundBtn = _sagaJackpot.FindById<ControlNode>("soundBtn");
            // _glowWedge is kept as a field because it is later the parent for the _jp lookup.
            // Reordering must keep this line above that one.
            _glowWedge = _sagaJackpot.FindById<ControlNode>("glowWedge");
            _noJackpot = _sagaJackpot.FindById<ControlNode>("noJackpot");
            _cursorC1 = _sagaJackpot.FindById<ControlNode>("cursorC1");
            _soundBg = _sagaJackpot.FindById<ControlNode>("soundBg");
            _soundsC1 = _sagaJackpot.FindById<ControlNode>("soundsC1");
            _soundsC2 = _sagaJackpot.FindById<ControlNode>("soundsC2");
            _soundsC3 = _sagaJackpot.FindById<ControlNode>("soundsC3");
            // Circle 1's wedges 12 to 15 are stored in fields without the circle prefix. No other
            // circle is searched for those ids, so the short names cannot clash. Later lookups for
            // these four wedges use the short fields, _wedge_15 to _wedge_12, as their parent.
            _wedge_15 = _circle_1.FindById<ContainerNode>("wedge_15");
            _wedge_14 = _circle_1.FindById<ContainerNode>("wedge_14");
            _wedge_13 = _circle_1.FindById<ContainerNode>("wedge_13");
            _wedge_12 = _circle_1.FindById<ContainerNode>("wedge_12");
            // colorRim is searched inside circle 1 only, not in the other circles or at the
            // top-level container.
            _colorRim = _circle_1.FindById<ControlNode>("colorRim");
            // The button's text is searched from _btn rather than from _sagaJackpot, so the id
            // only needs to be unique under the button. As a BitmapTextNode it can hold the text
            // shown on the button.
            _txtBtn = _btn.FindById<BitmapTextNode>("txtBtn");
            // Searched beneath _glowWedge rather than the top-level container. It is the only
            // lookup in this method that depends on that field.
            _jp = _glowWedge.FindById<ContainerNode>("jp");
            // From here on, wedge ids repeat across circles, so each search starts from a
            // different circle container. The field names therefore carry the circle as a prefix.
            // For example, wedge_7 is looked up three times, under circles 1, 2 and 3, and the
            // results go into three separate fields.
            _circle_1wedge_11 = _circle_1.FindById<ContainerNode>("wedge_11");
            _circle_2wedge_11 = _circle_2.FindById<ContainerNode>("wedge_11");
            _circle_1wedge_10 = _circle_1.FindById<ContainerNode>("wedge_10");
            _circle_2wedge_10 = _circle_2.FindById<ContainerNode>("wedge_10");
            _circle_1wedge_9 = _circle_1.FindById<ContainerNode>("wedge_9");
            _circle_2wedge_9 = _circle_2.FindById<ContainerNode>("wedge_9");
            _circle_1wedge_8 = _circle_1.FindById<ContainerNode>("wedge_8");
            _circle_2wedge_8 = _circle_2.FindById<ContainerNode>("wedge_8");
            _circle_1wedge_7 = _circle_1.FindById<ContainerNode>("wedge_7");
            _circle_2wedge_7 = _circle_2.FindById<ContainerNode>("wedge_7");
            // Wedges 0 to 7 are the first ids that circle 3 is searched for. From wedge_7 down,
            // each index gets three lookups, one per circle, until wedge_0, which also gets a
            // fourth.
            _circle_3wedge_7 = _circle_3.FindById<ContainerNode>("wedge_7");
            _circle_1wedge_6 = _circle_1.FindById<ContainerNode>("wedge_6");
            _circle_2wedge_6 = _circle_2.FindById<ContainerNode>("wedge_6");
            _circle_3wedge_6 = _circle_3.FindById<ContainerNode>("wedge_6");
            _circle_1wedge_5 = _circle_1.FindById<ContainerNode>("wedge_5");
            _circle_2wedge_5 = _circle_2.FindById<ContainerNode>("wedge_5");
            _circle_3wedge_5 = _circle_3.FindById<ContainerNode>("wedge_5");
            _circle_1wedge_4 = _circle_1.FindById<ContainerNode>("wedge_4");
            _circle_2wedge_4 = _circle_2.FindById<ContainerNode>("wedge_4");
            _circle_3wedge_4 = _circle_3.FindById<ContainerNode>("wedge_4");
            _circle_1wedge_3 = _circle_1.FindById<ContainerNode>("wedge_3");
            _circle_2wedge_3 = _circle_2.FindById<ContainerNode>("wedge_3");
            _circle_3wedge_3 = _circle_3.FindById<ContainerNode>("wedge_3");
            _circle_1wedge_2 = _circle_1.FindById<ContainerNode>("wedge_2");
            _circle_2wedge_2 = _circle_2.FindById<ContainerNode>("wedge_2");
            _circle_3wedge_2 = _circle_3.FindById<ContainerNode>("wedge_2");
            _circle_1wedge_1 = _circle_1.FindById<ContainerNode>("wedge_1");
            _circle_2wedge_1 = _circle_2.FindById<ContainerNode>("wedge_1");
            _circle_3wedge_1 = _circle_3.FindById<ContainerNode>("wedge_1");
            _circle_1wedge_0 = _circle_1.FindById<ContainerNode>("wedge_0");
            _circle_2wedge_0 = _circle_2.FindById<ContainerNode>("wedge_0");
            _circle_3wedge_0 = _circle_3.FindById<ContainerNode>("wedge_0");
            // Only wedge_0 is looked up under circle 4. It is the single place in this method
            // where the RenderStatesNode field is used as a parent.
            _circle_4wedge_0 = _circle_4.FindById<ContainerNode>("wedge_0");
            // Every wedge is searched for a child whose id is held in RewardWedgeNodeName, and one
            // name serves all wedges. The lookup is scoped to the wedge, so identical ids in
            // different wedges resolve separately. These 37 lookups are 16 in circle 1, 12 in
            // circle 2, 8 in circle 3 and 1 in circle 4.
            _circle_1wedge_15rewardWedge = _wedge_15.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_1wedge_14rewardWedge = _wedge_14.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_1wedge_13rewardWedge = _wedge_13.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_1wedge_12rewardWedge = _wedge_12.FindById<ControlNode>(RewardWedgeNodeName);
            // From wedge 11 down, circle 1's wedges use their prefixed fields as parents rather
            // than the short _wedge_ fields used for 15 to 12.
            _circle_1wedge_11rewardWedge = _circle_1wedge_11.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_1wedge_10rewardWedge = _circle_1wedge_10.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_1wedge_9rewardWedge = _circle_1wedge_9.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_1wedge_8rewardWedge = _circle_1wedge_8.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_1wedge_7rewardWedge = _circle_1wedge_7.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_1wedge_6rewardWedge = _circle_1wedge_6.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_1wedge_5rewardWedge = _circle_1wedge_5.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_1wedge_4rewardWedge = _circle_1wedge_4.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_1wedge_3rewardWedge = _circle_1wedge_3.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_1wedge_2rewardWedge = _circle_1wedge_2.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_1wedge_1rewardWedge = _circle_1wedge_1.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_1wedge_0rewardWedge = _circle_1wedge_0.FindById<ControlNode>(RewardWedgeNodeName);
            // Circle 2's lookups list wedge_1 and wedge_0 before wedge_11 down to wedge_2. Within
            // one level no statement reads another's result, so the order among these siblings
            // does not matter. Only the parent-before-child order does.
            _circle_2wedge_1rewardWedge = _circle_2wedge_1.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_2wedge_0rewardWedge = _circle_2wedge_0.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_2wedge_11rewardWedge = _circle_2wedge_11.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_2wedge_10rewardWedge = _circle_2wedge_10.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_2wedge_9rewardWedge = _circle_2wedge_9.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_2wedge_8rewardWedge = _circle_2wedge_8.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_2wedge_7rewardWedge = _circle_2wedge_7.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_2wedge_6rewardWedge = _circle_2wedge_6.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_2wedge_5rewardWedge = _circle_2wedge_5.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_2wedge_4rewardWedge = _circle_2wedge_4.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_2wedge_3rewardWedge = _circle_2wedge_3.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_2wedge_2rewardWedge = _circle_2wedge_2.FindById<ControlNode>(RewardWedgeNodeName);
            // Circle 3 supplies the last eight reward-wedge lookups before circle 4's.
            _circle_3wedge_7rewardWedge = _circle_3wedge_7.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_3wedge_6rewardWedge = _circle_3wedge_6.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_3wedge_5rewardWedge = _circle_3wedge_5.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_3wedge_4rewardWedge = _circle_3wedge_4.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_3wedge_3rewardWedge = _circle_3wedge_3.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_3wedge_2rewardWedge = _circle_3wedge_2.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_3wedge_1rewardWedge = _circle_3wedge_1.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_3wedge_0rewardWedge = _circle_3wedge_0.FindById<ControlNode>(RewardWedgeNodeName);
            // Circle 4's wedge_0 gets only this reward-wedge lookup. It has no reward-text,
            // placeholder, coin or gem lookup further down, so its reward subtree is shallower
            // than that of every other wedge.
            _circle_4wedge_0rewardWedge = _circle_4wedge_0.FindById<ControlNode>(RewardWedgeNodeName);
            // Each wedge except circle 4's is searched for the child whose id is held in
            // RewardTextNode, giving 36 lookups: 16, 12 and 8. These are typed ControlNode, and
            // their fields later serve as parents for the coin and gem text lookups.
            _circle_1wedge_15rewardTxt = _wedge_15.FindById<ControlNode>(RewardTextNode);
            _circle_1wedge_14rewardTxt = _wedge_14.FindById<ControlNode>(RewardTextNode);
            _circle_1wedge_13rewardTxt = _wedge_13.FindById<ControlNode>(RewardTextNode);
            _circle_1wedge_12rewardTxt = _wedge_12.FindById<ControlNode>(RewardTextNode);
            _circle_1wedge_11rewardTxt = _circle_1wedge_11.FindById<ControlNode>(RewardTextNode);
            _circle_1wedge_10rewardTxt = _circle_1wedge_10.FindById<ControlNode>(RewardTextNode);
            _circle_1wedge_9rewardTxt = _circle_1wedge_9.FindById<ControlNode>(RewardTextNode);
            _circle_1wedge_8rewardTxt = _circle_1wedge_8.FindById<ControlNode>(RewardTextNode);
            _circle_1wedge_7rewardTxt = _circle_1wedge_7.FindById<ControlNode>(RewardTextNode);
            _circle_1wedge_6rewardTxt = _circle_1wedge_6.FindById<ControlNode>(RewardTextNode);
            _circle_1wedge_5rewardTxt = _circle_1wedge_5.FindById<ControlNode>(RewardTextNode);
            _circle_1wedge_4rewardTxt = _circle_1wedge_4.FindById<ControlNode>(RewardTextNode);
            _circle_1wedge_3rewardTxt = _circle_1wedge_3.FindById<ControlNode>(RewardTextNode);
            _circle_1wedge_2rewardTxt = _circle_1wedge_2.FindById<ControlNode>(RewardTextNode);
            _circle_1wedge_1rewardTxt = _circle_1wedge_1.FindById<ControlNode>(RewardTextNode);
            _circle_1wedge_0rewardTxt = _circle_1wedge_0.FindById<ControlNode>(RewardTextNode);
            // Circle 2 again lists wedge_1 and wedge_0 first. Each lookup still depends only on
            // its own wedge field, which was assigned above.
            _circle_2wedge_1rewardTxt = _circle_2wedge_1.FindById<ControlNode>(RewardTextNode);
            _circle_2wedge_0rewardTxt = _circle_2wedge_0.FindById<ControlNode>(RewardTextNode);
            _circle_2wedge_11rewardTxt = _circle_2wedge_11.FindById<ControlNode>(RewardTextNode);
            _circle_2wedge_10rewardTxt = _circle_2wedge_10.FindById<ControlNode>(RewardTextNode);
            _circle_2wedge_9rewardTxt = _circle_2wedge_9.FindById<ControlNode>(RewardTextNode);
            _circle_2wedge_8rewardTxt = _circle_2wedge_8.FindById<ControlNode>(RewardTextNode);
            _circle_2wedge_7rewardTxt = _circle_2wedge_7.FindById<ControlNode>(RewardTextNode);
            _circle_2wedge_6rewardTxt = _circle_2wedge_6.FindById<ControlNode>(RewardTextNode);
            _circle_2wedge_5rewardTxt = _circle_2wedge_5.FindById<ControlNode>(RewardTextNode);
            _circle_2wedge_4rewardTxt = _circle_2wedge_4.FindById<ControlNode>(RewardTextNode);
            _circle_2wedge_3rewardTxt = _circle_2wedge_3.FindById<ControlNode>(RewardTextNode);
            _circle_2wedge_2rewardTxt = _circle_2wedge_2.FindById<ControlNode>(RewardTextNode);
            // The reward-text lookups for circle 3 start at wedge_7, its highest index, and close
            // this level of the tree.
            _circle_3wedge_7rewardTxt = _circle_3wedge_7.FindById<ControlNode>(RewardTextNode);
            _circle_3wedge_6rewardTxt = _circle_3wedge_6.FindById<ControlNode>(RewardTextNode);
            _circle_3wedge_5rewardTxt = _circle_3wedge_5.FindById<ControlNode>(RewardTextNode);
            _circle_3wedge_4rewardTxt = _circle_3wedge_4.FindById<ControlNode>(RewardTextNode);
            _circle_3wedge_3rewardTxt = _circle_3wedge_3.FindById<ControlNode>(RewardTextNode);
            _circle_3wedge_2rewardTxt = _circle_3wedge_2.FindById<ControlNode>(RewardTextNode);
            _circle_3wedge_1rewardTxt = _circle_3wedge_1.FindById<ControlNode>(RewardTextNode);
            _circle_3wedge_0rewardTxt = _circle_3wedge_0.FindById<ControlNode>(RewardTextNode);
            // Placeholders are searched one level deeper, inside each reward-wedge node, using the
            // id held in RewardWedgeDynamicNodeName. This level depends on the reward-wedge fields
            // assigned above. The results are ContainerNode, so children can be attached beneath
            // them. There are 36 of these, matching the reward-text count; circle 4's reward wedge
            // has none.
            _circle_1wedge_15rewardWedgerewardWedgePlaceholder = _circle_1wedge_15rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_1wedge_14rewardWedgerewardWedgePlaceholder = _circle_1wedge_14rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_1wedge_13rewardWedgerewardWedgePlaceholder = _circle_1wedge_13rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_1wedge_12rewardWedgerewardWedgePlaceholder = _circle_1wedge_12rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_1wedge_11rewardWedgerewardWedgePlaceholder = _circle_1wedge_11rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_1wedge_10rewardWedgerewardWedgePlaceholder = _circle_1wedge_10rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_1wedge_9rewardWedgerewardWedgePlaceholder = _circle_1wedge_9rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_1wedge_8rewardWedgerewardWedgePlaceholder = _circle_1wedge_8rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_1wedge_7rewardWedgerewardWedgePlaceholder = _circle_1wedge_7rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_1wedge_6rewardWedgerewardWedgePlaceholder = _circle_1wedge_6rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_1wedge_5rewardWedgerewardWedgePlaceholder = _circle_1wedge_5rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_1wedge_4rewardWedgerewardWedgePlaceholder = _circle_1wedge_4rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_1wedge_3rewardWedgerewardWedgePlaceholder = _circle_1wedge_3rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_1wedge_2rewardWedgerewardWedgePlaceholder = _circle_1wedge_2rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_1wedge_1rewardWedgerewardWedgePlaceholder = _circle_1wedge_1rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_1wedge_0rewardWedgerewardWedgePlaceholder = _circle_1wedge_0rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            // Circle 2's placeholders follow the same wedge_1, wedge_0, then 11-to-2 order as its
            // other levels.
            _circle_2wedge_1rewardWedgerewardWedgePlaceholder = _circle_2wedge_1rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_2wedge_0rewardWedgerewardWedgePlaceholder = _circle_2wedge_0rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_2wedge_11rewardWedgerewardWedgePlaceholder = _circle_2wedge_11rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_2wedge_10rewardWedgerewardWedgePlaceholder = _circle_2wedge_10rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_2wedge_9rewardWedgerewardWedgePlaceholder = _circle_2wedge_9rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_2wedge_8rewardWedgerewardWedgePlaceholder = _circle_2wedge_8rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_2wedge_7rewardWedgerewardWedgePlaceholder = _circle_2wedge_7rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_2wedge_6rewardWedgerewardWedgePlaceholder = _circle_2wedge_6rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_2wedge_5rewardWedgerewardWedgePlaceholder = _circle_2wedge_5rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_2wedge_4rewardWedgerewardWedgePlaceholder = _circle_2wedge_4rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_2wedge_3rewardWedgerewardWedgePlaceholder = _circle_2wedge_3rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_2wedge_2rewardWedgerewardWedgePlaceholder = _circle_2wedge_2rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            // Circle 3's eight placeholders each read the matching reward-wedge field set in the
            // lines above.
            _circle_3wedge_7rewardWedgerewardWedgePlaceholder = _circle_3wedge_7rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_3wedge_6rewardWedgerewardWedgePlaceholder = _circle_3wedge_6rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_3wedge_5rewardWedgerewardWedgePlaceholder = _circle_3wedge_5rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_3wedge_4rewardWedgerewardWedgePlaceholder = _circle_3wedge_4rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_3wedge_3rewardWedgerewardWedgePlaceholder = _circle_3wedge_3rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_3wedge_2rewardWedgerewardWedgePlaceholder = _circle_3wedge_2rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_3wedge_1rewardWedgerewardWedgePlaceholder = _circle_3wedge_1rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_3wedge_0rewardWedgerewardWedgePlaceholder = _circle_3wedge_0rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            // The coin amounts are BitmapTextNode children found inside each reward-text node by
            // the id held in CoinsAmountNodeName. Each search is scoped to one wedge's reward-text
            // node, so each wedge gets its own text node even though every wedge uses the same id.
            // There are 36 such lookups: 16, 12 and 8.
            _circle_1wedge_15rewardTxtrewardTxtCoins = _circle_1wedge_15rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_1wedge_14rewardTxtrewardTxtCoins = _circle_1wedge_14rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_1wedge_13rewardTxtrewardTxtCoins = _circle_1wedge_13rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_1wedge_12rewardTxtrewardTxtCoins = _circle_1wedge_12rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_1wedge_11rewardTxtrewardTxtCoins = _circle_1wedge_11rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_1wedge_10rewardTxtrewardTxtCoins = _circle_1wedge_10rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_1wedge_9rewardTxtrewardTxtCoins = _circle_1wedge_9rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_1wedge_8rewardTxtrewardTxtCoins = _circle_1wedge_8rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_1wedge_7rewardTxtrewardTxtCoins = _circle_1wedge_7rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_1wedge_6rewardTxtrewardTxtCoins = _circle_1wedge_6rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_1wedge_5rewardTxtrewardTxtCoins = _circle_1wedge_5rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_1wedge_4rewardTxtrewardTxtCoins = _circle_1wedge_4rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_1wedge_3rewardTxtrewardTxtCoins = _circle_1wedge_3rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_1wedge_2rewardTxtrewardTxtCoins = _circle_1wedge_2rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_1wedge_1rewardTxtrewardTxtCoins = _circle_1wedge_1rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_1wedge_0rewardTxtrewardTxtCoins = _circle_1wedge_0rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            // Circle 2's coin text lookups read the circle-2 reward-text fields. Those must stay
            // assigned earlier in the method.
            _circle_2wedge_1rewardTxtrewardTxtCoins = _circle_2wedge_1rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_2wedge_0rewardTxtrewardTxtCoins = _circle_2wedge_0rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_2wedge_11rewardTxtrewardTxtCoins = _circle_2wedge_11rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_2wedge_10rewardTxtrewardTxtCoins = _circle_2wedge_10rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_2wedge_9rewardTxtrewardTxtCoins = _circle_2wedge_9rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_2wedge_8rewardTxtrewardTxtCoins = _circle_2wedge_8rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_2wedge_7rewardTxtrewardTxtCoins = _circle_2wedge_7rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_2wedge_6rewardTxtrewardTxtCoins = _circle_2wedge_6rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_2wedge_5rewardTxtrewardTxtCoins = _circle_2wedge_5rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_2wedge_4rewardTxtrewardTxtCoins = _circle_2wedge_4rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_2wedge_3rewardTxtrewardTxtCoins = _circle_2wedge_3rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_2wedge_2rewardTxtrewardTxtCoins = _circle_2wedge_2rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            // These are the coin text lookups for circle 3's eight wedges.
            _circle_3wedge_7rewardTxtrewardTxtCoins = _circle_3wedge_7rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_3wedge_6rewardTxtrewardTxtCoins = _circle_3wedge_6rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_3wedge_5rewardTxtrewardTxtCoins = _circle_3wedge_5rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_3wedge_4rewardTxtrewardTxtCoins = _circle_3wedge_4rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_3wedge_3rewardTxtrewardTxtCoins = _circle_3wedge_3rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_3wedge_2rewardTxtrewardTxtCoins = _circle_3wedge_2rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_3wedge_1rewardTxtrewardTxtCoins = _circle_3wedge_1rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_3wedge_0rewardTxtrewardTxtCoins = _circle_3wedge_0rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            // The gem amounts are found in the same reward-text parents as the coin amounts, but
            // by the id held in GemsAmountNodeName. Each of these 36 wedges therefore has both a
            // coin and a gem text field side by side under one reward-text node.
            _circle_1wedge_15rewardTxtrewardTxtGems = _circle_1wedge_15rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_1wedge_14rewardTxtrewardTxtGems = _circle_1wedge_14rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_1wedge_13rewardTxtrewardTxtGems = _circle_1wedge_13rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_1wedge_12rewardTxtrewardTxtGems = _circle_1wedge_12rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_1wedge_11rewardTxtrewardTxtGems = _circle_1wedge_11rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_1wedge_10rewardTxtrewardTxtGems = _circle_1wedge_10rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_1wedge_9rewardTxtrewardTxtGems = _circle_1wedge_9rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_1wedge_8rewardTxtrewardTxtGems = _circle_1wedge_8rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_1wedge_7rewardTxtrewardTxtGems = _circle_1wedge_7rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_1wedge_6rewardTxtrewardTxtGems = _circle_1wedge_6rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_1wedge_5rewardTxtrewardTxtGems = _circle_1wedge_5rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_1wedge_4rewardTxtrewardTxtGems = _circle_1wedge_4rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_1wedge_3rewardTxtrewardTxtGems = _circle_1wedge_3rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_1wedge_2rewardTxtrewardTxtGems = _circle_1wedge_2rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_1wedge_1rewardTxtrewardTxtGems = _circle_1wedge_1rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_1wedge_0rewardTxtrewardTxtGems = _circle_1wedge_0rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            // Circle 2's gem text lookups mirror its coin lookups wedge for wedge and use the same
            // parent fields.
            _circle_2wedge_1rewardTxtrewardTxtGems = _circle_2wedge_1rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_2wedge_0rewardTxtrewardTxtGems = _circle_2wedge_0rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_2wedge_11rewardTxtrewardTxtGems = _circle_2wedge_11rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_2wedge_10rewardTxtrewardTxtGems = _circle_2wedge_10rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_2wedge_9rewardTxtrewardTxtGems = _circle_2wedge_9rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_2wedge_8rewardTxtrewardTxtGems = _circle_2wedge_8rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_2wedge_7rewardTxtrewardTxtGems = _circle_2wedge_7rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_2wedge_6rewardTxtrewardTxtGems = _circle_2wedge_6rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_2wedge_5rewardTxtrewardTxtGems = _circle_2wedge_5rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_2wedge_4rewardTxtrewardTxtGems = _circle_2wedge_4rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_2wedge_3rewardTxtrewardTxtGems = _circle_2wedge_3rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_2wedge_2rewardTxtrewardTxtGems = _circle_2wedge_2rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            // Circle 3's eight gem text lookups are the last node lookups in the method.
            _circle_3wedge_7rewardTxtrewardTxtGems = _circle_3wedge_7rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_3wedge_6rewardTxtrewardTxtGems = _circle_3wedge_6rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_3wedge_5rewardTxtrewardTxtGems = _circle_3wedge_5rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_3wedge_4rewardTxtrewardTxtGems = _circle_3wedge_4rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_3wedge_3rewardTxtrewardTxtGems = _circle_3wedge_3rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_3wedge_2rewardTxtrewardTxtGems = _circle_3wedge_2rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_3wedge_1rewardTxtrewardTxtGems = _circle_3wedge_1rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_3wedge_0rewardTxtrewardTxtGems = _circle_3wedge_0rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            // The base implementation is called only after every field here has been assigned.
            // Moving this call earlier would make it run before any of these lookups.
            base.InitializeComponents();
        }
    }
}
