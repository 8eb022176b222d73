/*
 * Arrow control for the info popup. It starts as a Left arrow with id arrow1. Calling AsLast turns
 * it into the Right arrow, with id arrow2, mirrored by a skew of 180. Activate and Deactivate
 * simply show and hide it, and the hover methods post events to the arrow button's state machine.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls;

namespace BRITEVEX.Dashes.Bar.View.InfoPopup
{
    [SceneResource("Dashes/Info/sceneArrow.object", ScreenConstructor.Value, SceneVersion.V3)]
    public class DashesInfoPageArrow : DashesInfoControl
    {
        /// <summary>
        /// DashesBarInfoPopup.AddControl checks for this value to offset a mirrored arrow.
        /// </summary>
        public const int RotationAngle = 180;

        public Monosyne.Scene.V3.ControlNode _arrow;
        public ButtonNode _btnArrow;
        
        public DashesInfoPageArrow(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            _type = DashesInfoControlType.Left;
            Id = "arrow1";
        }

        protected override ButtonNode Button => _btnArrow;
        
        public override void Activate()
        {
            Hidden = false;
        }

        public override void Deactivate()
        {
            Hidden = true;
        }

        /// <summary>
        /// Must be called before the control is passed to AddControl, because AddControl reads
        /// SkewX when it positions the control. Returns the same instance for chaining.
        /// </summary>
        public DashesInfoControl AsLast()
        {
            _type = DashesInfoControlType.Right;
            Id = "arrow2";
            TransformModel.SkewX = RotationAngle;
            return this;
        }

        public void BtnArrow_NoSoundHover()
        {
            _btnArrow.PostStateMachineEvent("noSoundHover");
        }

        public void BtnArrow_YesSoundHover()
        {
            _btnArrow.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnArrow_Up()
        {
            _btnArrow.PostStateMachineEvent("up");
        }


        /// <summary>
        /// btnArrow is looked up inside the arrow node, so the arrow node must exist first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _arrow = _sceneObject.FindById<ControlNode>("arrow");
            _btnArrow = _arrow.FindById<ButtonNode>("btnArrow");
            base.InitializeComponents();
        }
    }
}
