/*
 * Shows the header prize tutorial scene and places its tooltip beside a rectangle supplied as step
 * data. It exposes one highlight area and one mask texture. The constructor loads the mask, and
 * SetData stores the rectangle and moves the dazzling node. HighlightAreas is recomputed from the
 * stored rectangle on each read, so it reflects the last SetData call. Show, Hide and the
 * Dazzling_ methods post event names to the dazzling node's state machine.
 */
using System;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Graphics;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetHeaderPrize.Model;
using BRITEVEX.Tutorial.Api.Handler.View;
using Texture2D = Monosyne.Graphics.Texture2D;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetHeaderPrize.View
{
    [SceneResource("SlotoCardsVer2/Popups/Onboarding/sceneShinySetCollectDazzlingOnboardingPopup@.object", ScreenConstructor.LslUi, SceneVersion.V3)]
    public class SetHeaderPrizeStepView : TutorialViewBase, IHighlightedTutorial, ITutorialWithData<SetHeaderPrizeStepData>
    {
        public ControlNode _dazzling;
        public ControlNode _btn;
        public MultilineBitmapTextNode _collectCardsDazzlingTxt;
        public ContainerNode _pivot;
        public BitmapTextNode _pressToContinueTxt;

        /// <summary>
        /// Loaded once in the constructor; its width and height size the highlight rectangle.
        /// </summary>
        private readonly Texture2D _maskForUseNow;
        private Rectangle _rect;

        public override Type EventType => typeof(Monosyne.Events.TouchEvent);

        public Rectangle[] HighlightAreas
        {
            get
            {
                // The mask is vertically centred on the rectangle's left-edge midpoint. For
                // example, rect (100, 40, 200, 60) and a 50x30 mask give centre (100, 70), corner
                // (100, 55) and size 50x30.
                var center = new Vector2D(_rect.X, _rect.Y + _rect.Height / 2f);
                var leftBottom = new Vector2D(center.X, center.Y - _maskForUseNow.Height / 2f);
                var size = new Size(_maskForUseNow.Width, _maskForUseNow.Height);
                var newRect = new Rectangle(leftBottom, size);

                return new[]
                {
                    newRect
                };
            }
        }

        public SetHeaderPrizeStepView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            _maskForUseNow = ((IContentManager)ContentManager).Load<Texture2D>("mask_1.png");
        }

        public void SetData(SetHeaderPrizeStepData data)
        {
            _rect = data.Rect;

            // This step reads _dazzling, so SetData must run after InitializeComponents.
            SetupTooltipPosition();
        }

        public Texture2D[] HighlightTextures => new[] {_maskForUseNow};

        public override Task Show()
        {
            return _dazzling.PostStateMachineEventAsync("show");
        }

        public override Task Hide()
        {
            return _dazzling.PostStateMachineEventAsync("hide");
        }

        private void SetupTooltipPosition()
        {
            // For example, rect (100, 40, 200, 60) and a 120x80 dazzling node give centre (200,
            // 70) and position (200 - 60 + 50, 70 + 20) = (190, 90), which offsets the tooltip by
            // a quarter of the rect width along X.
            var center = new Vector2D(_rect.X + _rect.Width / 2f, _rect.Y + _rect.Height / 2f);
            var tooltipPosition = new Vector2D(center.X - _dazzling.BoundingRect.Width / 2f + _rect.Width * 0.25f,
                center.Y + _dazzling.BoundingRect.Height / 4f);

            _dazzling.TransformModel.Position = tooltipPosition;
        }

        public void Dazzling_Empty()
        {
            _dazzling.PostStateMachineEvent("empty");
        }
        
        public void Dazzling_Idle()
        {
            _dazzling.PostStateMachineEvent("idle");
        }
        
        public void Dazzling_Show()
        {
            _dazzling.PostStateMachineEvent("show");
        }
        
        public void Dazzling_Hide()
        {
            _dazzling.PostStateMachineEvent("hide");
        }

        protected override void InitializeComponents()
        {
            _dazzling = _sceneObject.FindById<ControlNode>("dazzling");
            // Unlike in the shiny view, _btn is found on the scene root rather than inside the
            // dazzling node.
            _btn = _sceneObject.FindById<ControlNode>("btn");
            _collectCardsDazzlingTxt = _dazzling.FindById<MultilineBitmapTextNode>("collectCardsDazzlingTxt");
            _pivot = _dazzling.FindById<ContainerNode>("pivot");
            _pressToContinueTxt = _btn.FindById<BitmapTextNode>("pressToContinueTxt");

            base.InitializeComponents();
        }
    }
}
