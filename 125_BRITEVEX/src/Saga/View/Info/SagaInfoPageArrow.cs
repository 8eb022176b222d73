/*
 * Page arrow for the saga info pager. It starts as the left arrow, with id "arrow1" and SkewX set
 * to LeftRotationAngle. AsLast turns the same instance into the right arrow. Activate and
 * Deactivate only toggle visibility. The page number stays at its default of zero, so listeners
 * tell the two arrows apart by type.
 */
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Saga.View.Info;

namespace BRITEVEX.Saga.View.Info
{
    [SceneResource(@"Saga/Info/sceneArrow.object", ScreenConstructor.ENGINE, 1L)]
    public class SagaInfoPageArrow : SagaInfoControl
    {
        public const int LeftRotationAngle = 0;

        public const int RightRotationAngle = 180;

        public ControlNode _arrow;

        public ButtonNode _btnArrow;

        public SagaInfoPageArrow([NotNull] ContainerNode rootNode, [NotNull] IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            _type = SagaInfoControlType.Left;
            TransformModel.SkewX = LeftRotationAngle;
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
        /// Switches the type to Right, sets SkewX to RightRotationAngle and the id to "arrow2". It
        /// returns the instance so the call can sit inline right after construction.
        /// </summary>
        public SagaInfoControl AsLast()
        {
            _type = SagaInfoControlType.Right;
            TransformModel.SkewX = RightRotationAngle;
            Id = "arrow2";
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
        /// Finds the arrow node first, then the button inside it. Button returns _btnArrow, so this
        /// lookup is what gives the base class a button to subscribe to.
        /// </summary>
        protected override void InitializeComponents()
        {
            _arrow = _sceneObject.FindById<ControlNode>("arrow");
            _btnArrow = _arrow.FindById<ButtonNode>("btnArrow");
            base.InitializeComponents();
        }
    }
}
