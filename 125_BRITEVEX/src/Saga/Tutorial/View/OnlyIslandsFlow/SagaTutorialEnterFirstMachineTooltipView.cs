/*
 * Drives the tutorial tooltip that points at the first machine to enter, built the same way as the
 * chest step but from its own scene and with its own two texts. After InitializeComponents binds
 * the named nodes, SetData positions the view, and HighlightAreas centres a mask-sized rectangle
 * on that position. The fitter arrays pair each corner bound node with the arrow action for that
 * corner. All visual changes go through state-machine events on the tooltip, the arrow and four
 * pointer nodes; only Show and Hide return a task to await.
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
    [SceneResource("Saga/OnlyIslandsTutorial/sceneFirstMachineStep.object")]
    public class SagaTutorialEnterFirstMachineTooltipView : TutorialViewBase, IClickableTutorial, IHighlightedTutorial, IFittedTutorial,
        ITutorialWithData<Vector2D>
    {
        /// <summary>
        /// Mask texture whose width and height give the highlight rectangle's size; it is also the
        /// only entry in HighlightTextures.
        /// </summary>
        private readonly Texture2D _mask;
        #region Components
        public WidgetNode _tutorial;
        public ControlNode _bottomLeftBounds;
        public ControlNode _topRightBounds;
        public ControlNode _topLeftBounds;
        public ControlNode _bottomRightBounds;
        /// <summary>
        /// Holds the tooltip and the four corner pointers; it takes the events topLeft, topRight,
        /// bottomRight and bottomLeft from the ArrowType_ methods.
        /// </summary>
        public ControlNode _arrowType;
        public ControlNode _tooltip;
        public ControlNode _pointer_tl;
        public ControlNode _pointer_tr;
        public ControlNode _pointer_br;
        public ControlNode _pointer_bl;
        /// <summary>
        /// Text nodes found under the tooltip.
        /// </summary>
        public MultilineBitmapTextNode _txtFirstMachine;
        public BitmapTextNode _txtPressToPlay;

        #endregion

        public SagaTutorialEnterFirstMachineTooltipView(ContainerNode rootNode, IHierarchicContentManager contentManager) 
            : base(rootNode, contentManager)
        {
            // Loaded after the base constructor has supplied ContentManager, so _mask is set
            // before any property that reads its size is used.
            _mask = ContentManager.Load<Texture2D>("mask_machine.png");
        }

        /// <summary>
        /// The two fitter arrays share one corner order (bottom-left, bottom-right, top-left,
        /// top-right), so index i of one matches index i of the other; changing either order alone
        /// would pair a bound with the wrong arrow.
        /// </summary>
        public AbstractNode[] FitterBoundNodes => new[] { _bottomLeftBounds, _bottomRightBounds, _topLeftBounds, _topRightBounds };
        public Action[] FitterShowPosition => new Action[] { ArrowType_BottomLeft, ArrowType_BottomRight, ArrowType_TopLeft, ArrowType_TopRight };
        public void SetData(Vector2D itemPosition)
        {
            // Sets the position that HighlightAreas centres on, so the highlight moves with each
            // new item position.
            TransformModel.Position = itemPosition;
        }

        public override Type EventType => typeof(TouchEvent);
        /// <summary>
        /// The whole tutorial widget is the single clickable node.
        /// </summary>
        public WidgetNode[] ClickableNodes => new []{_tutorial};
        public Texture2D[] HighlightTextures => new[] { _mask };

        public Rectangle[] HighlightAreas {
            get 
            {
                // Centring example: a 200x100 mask at (500, 300) yields a rectangle from (400,
                // 250) with size 200x100; odd sizes give half-pixel offsets because of the 2f
                // divisor.
                var pos = TransformModel.Position;
                var topLeft = new Vector2D(pos.X - (_mask.Width/2f), pos.Y - (_mask.Height/2f));
                return new[] { new Rectangle(topLeft, new Size(_mask.Width, _mask.Height)) };
            } 
        }

        public override Task Show()
        {
            // Returns the awaitable show transition of the tooltip, whereas Tooltip_Show posts the
            // same event and returns immediately.
            return _tooltip.PostStateMachineEventAsync("show");
        }

        public override Task Hide()
        {
            // Hides only through the tooltip's state machine; the arrow and pointer states are
            // left as they are.
            return _tooltip.PostStateMachineEventAsync("hide");
        }
        /// <summary>
        /// The four ArrowType_ methods are the entries of FitterShowPosition and each posts one
        /// corner event to _arrowType.
        /// </summary>
        public void ArrowType_TopLeft()
        {           
            _arrowType.PostStateMachineEvent("topLeft");
        }

        public void ArrowType_TopRight()
        {           
            _arrowType.PostStateMachineEvent("topRight");
        }

        public void ArrowType_BottomRight()
        {           
            _arrowType.PostStateMachineEvent("bottomRight");
        }

        public void ArrowType_BottomLeft()
        {           
            _arrowType.PostStateMachineEvent("bottomLeft");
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

        /// <summary>
        /// The Pointer_ helpers post show, static, hide or empty to one corner pointer's state
        /// machine; none of them waits for the transition or touches the other pointers.
        /// </summary>
        public void Pointer_tl_Show()
        {           
            _pointer_tl.PostStateMachineEvent("show");
        }

        public void Pointer_tl_Static()
        {           
            _pointer_tl.PostStateMachineEvent("static");
        }

        public void Pointer_tl_Hide()
        {           
            _pointer_tl.PostStateMachineEvent("hide");
        }

        public void Pointer_tl_Empty()
        {           
            _pointer_tl.PostStateMachineEvent("empty");
        }

        public void Pointer_tr_Show()
        {           
            _pointer_tr.PostStateMachineEvent("show");
        }

        public void Pointer_tr_Static()
        {           
            _pointer_tr.PostStateMachineEvent("static");
        }

        public void Pointer_tr_Hide()
        {           
            _pointer_tr.PostStateMachineEvent("hide");
        }

        public void Pointer_tr_Empty()
        {           
            _pointer_tr.PostStateMachineEvent("empty");
        }

        public void Pointer_br_Show()
        {           
            _pointer_br.PostStateMachineEvent("show");
        }

        public void Pointer_br_Static()
        {           
            _pointer_br.PostStateMachineEvent("static");
        }

        public void Pointer_br_Hide()
        {           
            _pointer_br.PostStateMachineEvent("hide");
        }

        public void Pointer_br_Empty()
        {           
            _pointer_br.PostStateMachineEvent("empty");
        }

        public void Pointer_bl_Show()
        {           
            _pointer_bl.PostStateMachineEvent("show");
        }

        public void Pointer_bl_Static()
        {           
            _pointer_bl.PostStateMachineEvent("static");
        }

        public void Pointer_bl_Hide()
        {           
            _pointer_bl.PostStateMachineEvent("hide");
        }

        public void Pointer_bl_Empty()
        {           
            _pointer_bl.PostStateMachineEvent("empty");
        }

        protected override void InitializeComponents()
        {
            // Order matters: bounds and arrowType are searched under tutorial, tooltip and
            // pointers under arrowType, and both texts under tooltip, so a parent must be assigned
            // before its children.
            this._tutorial = _sceneObject.FindById<WidgetNode>("tutorial");
            this._bottomLeftBounds = _tutorial.FindById<ControlNode>("bottomLeftBounds");
            this._topRightBounds = _tutorial.FindById<ControlNode>("topRightBounds");
            this._topLeftBounds = _tutorial.FindById<ControlNode>("topLeftBounds");
            this._bottomRightBounds = _tutorial.FindById<ControlNode>("bottomRightBounds");
            this._arrowType = _tutorial.FindById<ControlNode>("arrowType");
            this._tooltip = _arrowType.FindById<ControlNode>("tooltip");
            this._pointer_tl = _arrowType.FindById<ControlNode>("pointer_tl");
            this._pointer_tr = _arrowType.FindById<ControlNode>("pointer_tr");
            this._pointer_br = _arrowType.FindById<ControlNode>("pointer_br");
            this._pointer_bl = _arrowType.FindById<ControlNode>("pointer_bl");
            this._txtFirstMachine = _tooltip.FindById<MultilineBitmapTextNode>("txtFirstMachine");
            this._txtPressToPlay = _tooltip.FindById<BitmapTextNode>("txtPressToPlay");

            // The base initialization is called last, once all fields are assigned.
            base.InitializeComponents();
        }
}

    
}
