/*
 * Drives the tutorial tooltip shown for collected stars. InitializeComponents looks up the
 * tooltip, its two texts and a pointer container holding a hand pointer and a holder mask node.
 * Show and Hide post to the tooltip's state machine, and HighlightAreas places a mask-sized
 * rectangle at the holder mask's position. Only the hand pointer is offered as clickable, unlike
 * the two arrow-based views, which offer their whole tutorial node.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Events;
using Monosyne.Graphics;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Tutorial.Api.Handler.View;

namespace BRITEVEX.Saga.Tutorial.View.OnlyIslandsFlow
{
    [SceneResource("Saga/OnlyIslandsTutorial/sceneStarsCollectTooltip@.object")]
    public class SagaTutorialCollectedStarsTooltipView : TutorialViewBase, IHighlightedTutorial, IClickableTutorial
    {
        /// <summary>
        /// Loaded in the constructor; its size sets the highlight rectangle's size.
        /// </summary>
        private readonly Texture2D _mask;
        #region Components
        public ControlNode _tutorial;
        public ControlNode _tooltip;
        public MultilineBitmapTextNode _txtCollected;
        public BitmapTextNode _txtFuntastic;
        public ControlNode _pointerContainer;
        public WidgetNode _handPointer;
        public ControlNode _holderMask;

        #endregion

        public SagaTutorialCollectedStarsTooltipView(ContainerNode rootNode, IHierarchicContentManager contentManager) 
            : base(rootNode, contentManager)
        {
            _mask = ContentManager.Load<Texture2D>("mask_machine.png");
        }

        public override Type EventType => typeof(TouchEvent);

        public Texture2D[] HighlightTextures => new[] { _mask };
        public WidgetNode[] ClickableNodes => new[] { _handPointer };

        public Rectangle[] HighlightAreas
        {
            get
            {
                // The holder mask's local origin is taken into world space and then into the
                // parent's local space; when there is no parent, the view's own position is used
                // instead. That point becomes the rectangle's top-left corner, not its centre, so
                // a point (40, 60) with a 200x100 mask covers x 40 to 240 and y 60 to 160.
                var result = Parent?.CalculateWorldToLocal(_holderMask.CalculateLocalToWorld(Vector2D.Zero))
                             ?? TransformModel.Position;
                return new[] { new Rectangle(result, new Size(_mask.Width, _mask.Height)) };
            }
        }

        public override Task Show()
        {
            // Returns the awaitable show transition; Tooltip_Show posts the same event without a
            // task.
            return _tooltip.PostStateMachineEventAsync("show");
        }

        public override Task Hide()
        {
            return _tooltip.PostStateMachineEventAsync("hide");
        }

        public void Tooltip_Show()
        {
            _tooltip.PostStateMachineEvent("show");
        }

        public void Tooltip_Static()
        {
            _tooltip.PostStateMachineEvent("static");
        }

        public void Tooltip_Hide()
        {
            _tooltip.PostStateMachineEvent("hide");
        }

        public void Tooltip_Empty()
        {
            _tooltip.PostStateMachineEvent("empty");
        }
        protected override void InitializeComponents()
        {
            // _tooltip must be found before the texts and _pointerContainer, and _pointerContainer
            // must be found before _handPointer and _holderMask, because each lookup searches
            // under a node assigned earlier.
            this._tutorial = _sceneObject.FindById<ControlNode>("tutorial");
            this._tooltip = _tutorial.FindById<ControlNode>("tooltip");
            this._txtCollected = _tooltip.FindById<MultilineBitmapTextNode>("txtCollected");
            this._txtFuntastic = _tooltip.FindById<BitmapTextNode>("txtFuntastic");
            this._pointerContainer = _tooltip.FindById<ControlNode>("pointerContainer");
            this._handPointer = _pointerContainer.FindById<WidgetNode>("handPointer");
            this._holderMask = _pointerContainer.FindById<ControlNode>("holderMask");

            base.InitializeComponents();
        }
}

    
}
