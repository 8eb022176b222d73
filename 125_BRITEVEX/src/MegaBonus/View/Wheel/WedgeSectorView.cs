/*
 * Scene-backed view of one wedge sector, loaded from its scene resource and precached. It exposes
 * the WedgeCon state node, whose states WheelWedgesConfigs selects by name, and a black wedge
 * animation node inside it. Each helper posts one named event to one of these nodes.
 */
using ContentSystem.Scenes;
using JetBrains.Annotations;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.MegaBonus.View.Wheel
{
    [SceneResource("MegaBonus/sceneWedgesBadge.object", ScreenConstructor.ForcePrecache, SceneVersion.V1)]
    public class WedgeSectorView : UIControlV3
    {
        public ControlNode WedgeContainer => _wedgeCon;

        public ControlNode _wedgeCon;
        public ControlNode _blackWedgeAnim;

        // Constructor
        public WedgeSectorView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        public void WedgeCon_WedgeBlack() => _wedgeCon.PostStateMachineEvent("wedge_black");
        public void WedgeCon_WedgeWhite() => _wedgeCon.PostStateMachineEvent("wedge_white");
        public void WedgeCon_Wedge0() => _wedgeCon.PostStateMachineEvent("wedge_0");
        public void WedgeCon_Wedge1() => _wedgeCon.PostStateMachineEvent("wedge_1");
        public void WedgeCon_Wedge2() => _wedgeCon.PostStateMachineEvent("wedge_2");
        public void WedgeCon_Wedge3() => _wedgeCon.PostStateMachineEvent("wedge_3");
        public void WedgeCon_Wedge4() => _wedgeCon.PostStateMachineEvent("wedge_4");
        public void BlackWedgeAnim_HideAnim() => _blackWedgeAnim.PostStateMachineEvent("Hide_Anim");
        public void BlackWedgeAnim_ShowAnim() => _blackWedgeAnim.PostStateMachineEvent("Show_Anim");

        /// <summary>
        /// BlackWedgeAnim is searched under WedgeCon, so WedgeCon must be found first. Until this
        /// runs, both fields and WedgeContainer are null, which is why WedgeComponent needs the
        /// view already initialized.
        /// </summary>
        protected override void InitializeComponents()
        {
            _wedgeCon = _sceneObject.FindById<ControlNode>("WedgeCon");
            _blackWedgeAnim = _wedgeCon.FindById<ControlNode>("BlackWedgeAnim");

            base.InitializeComponents();
        }
    }
}
