/*
 * Runs a full-screen tutorial step scene for the exit, built like the machine step but with four
 * corner bounds nodes paired by index with four corner arrow actions. InitializeComponents finds
 * the nodes, and the tooltip and arrow methods post named state-machine events. When the view has
 * a parent, HighlightTargets reports the view's origin in the parent's coordinate space. Disposing
 * is raised after base disposal.
 */
using System;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Graphics;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.Tutorial.Presenters.Interface;
using SF.Common.UI;

namespace BRITEVEX.Saga.Tutorial.View.Island
{
    [SceneResource("Saga/Tutorial/sceneExitStep.object", ScreenConstructor.Full, SceneVersion.v01_03)]
    public class SagaTutorialExitView : UIControlV3, ISagaTutorialStepView
    {
        public WidgetNode _tutorial;
        public ControlNode _bottomLeftBounds;
        public ControlNode _topRightBounds;
        public ControlNode _topLeftBounds;
        public ControlNode _bottomRightBounds;
        public ControlNode _arrowType;
        public ControlNode _tooltip;
        public ControlNode _arrow;
        public MultilineBitmapTextNode _txtExitGame;

        public SagaTutorialExitView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // Both arrays follow the order bottomLeft, bottomRight, topLeft, topRight, so index 2
            // pairs topLeftBounds with ArrowType_TopLeft. The bounds array keeps the field values
            // present when this body runs.
            _positionBoundsNodes = new AbstractNode[] {_bottomLeftBounds, _bottomRightBounds, _topLeftBounds, _topRightBounds};
            _changePositionsAction = new System.Action[] {ArrowType_BottomLeft, ArrowType_BottomRight, ArrowType_TopLeft, ArrowType_TopRight};
        }

        public ContainerNode RootNode
        {
            get { return this; }
        }

        public WidgetNode[] ClickableAreaNodes
        {
            // Builds a new single-entry array on each read, so callers cannot change what the view
            // reports.
            get { return new WidgetNode[] { _tutorial }; }
        }

        public IContentManager GetContentManager
        {
            get { return ContentManager; }
        }

        public Texture2D HighlightMaskTexture
        {
            get { return this.ContentManager.Load<Texture2D>("mask_gate.png"); }
        }

        /// <summary>
        /// The empty starting handler lets Dispose raise the event without a null check.
        /// </summary>
        public event Action Disposing = () => { };
        private readonly AbstractNode[] _positionBoundsNodes;
        public AbstractNode[] PositionBoundsNodes { get { return _positionBoundsNodes; } }

        private readonly System.Action[] _changePositionsAction;
        public System.Action[] ShowPositionActions { get { return _changePositionsAction; } } //change positions

        public Vector2D[] HighlightTargets {
            get {
                // With no parent there is no other space to convert into, so the transform
                // position is returned as it is.
                if (this.Parent == null)
                    return new Vector2D[] { this.TransformModel.Position };
                else {
                    // parentPos holds this node's origin in world coordinates, and converting it
                    // back into the parent's space gives the view's position there. For example,
                    // with the parent at world (100, 0) and no rotation or scale, an origin at
                    // world (110, 5) becomes (10, 5).
                    Vector2D parentPos = CalculateLocalToWorld(Vector2D.Zero);
                    Vector2D localPos = this.Parent.CalculateWorldToLocal(parentPos);
                    return new Vector2D[] { localPos };
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Unlike the machine step view, listeners are told only after base.Dispose has run,
            // and not at all when disposing is false.
            base.Dispose(disposing);
            if (disposing)
            {
                Disposing();
            }
        }
        /// <summary>
        /// Each method only posts an event name; the state machine of the arrowType, tooltip or
        /// arrow node decides what it does.
        /// </summary>
        public void ArrowType_TopLeft() { this._arrowType.PostStateMachineEvent("topLeft"); }
        public void ArrowType_TopRight() { this._arrowType.PostStateMachineEvent("topRight"); }
        public void ArrowType_BottomRight() { this._arrowType.PostStateMachineEvent("bottomRight"); }
        public void ArrowType_BottomLeft() { this._arrowType.PostStateMachineEvent("bottomLeft"); }
        public void Tooltip_Show() { this._tooltip.PostStateMachineEvent("show"); }
        public void Tooltip_Static() { this._tooltip.PostStateMachineEvent("static"); }
        public void Tooltip_Hide() { this._tooltip.PostStateMachineEvent("hide"); }
        public void Tooltip_Empty() { this._tooltip.PostStateMachineEvent("empty"); }
        public void Arrow_Show() { this._arrow.PostStateMachineEvent("show"); }
        public void Arrow_Static() { this._arrow.PostStateMachineEvent("static"); }
        public void Arrow_Hide() { this._arrow.PostStateMachineEvent("hide"); }
        public void Arrow_Empty() { this._arrow.PostStateMachineEvent("empty"); }
        protected override void InitializeComponents()
        {
            // The bounds nodes and arrowType are found under tutorial, tooltip and arrow under
            // arrowType, and the exit text under tooltip. Each parent must therefore be assigned
            // before its children are searched.
            this._tutorial = this._sceneObject.FindById<WidgetNode>("tutorial");
            this._bottomLeftBounds = this._tutorial.FindById<ControlNode>("bottomLeftBounds");
            this._topRightBounds = this._tutorial.FindById<ControlNode>("topRightBounds");
            this._topLeftBounds = this._tutorial.FindById<ControlNode>("topLeftBounds");
            this._bottomRightBounds = this._tutorial.FindById<ControlNode>("bottomRightBounds");
            this._arrowType = this._tutorial.FindById<ControlNode>("arrowType");
            this._tooltip = this._arrowType.FindById<ControlNode>("tooltip");
            this._arrow = this._arrowType.FindById<ControlNode>("arrow");
            this._txtExitGame = this._tooltip.FindById<MultilineBitmapTextNode>("txtExitGame");
            base.InitializeComponents();
        }
    }
}
