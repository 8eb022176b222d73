/*
 * Runs a full-screen tutorial step scene that points at a machine. InitializeComponents looks up
 * the named scene nodes. The constructor puts the two side bounds nodes and the two matching
 * arrow-side actions into arrays with the same order, which ISagaTutorialStepView exposes. The
 * arrow, tooltip and side methods each post a named event to a control node's state machine, and
 * Disposing tells listeners when the view is disposed.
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
    [SceneResource("Saga/Tutorial/sceneFirstMachineStep.object", ScreenConstructor.Full, SceneVersion.v01_03)]
    public class SagaTutorialEnterMachineView : UIControlV3, ISagaTutorialStepView
    {
        public WidgetNode _tutorial;
        public ControlNode _arrowType;
        public ContainerNode _leftBounds;
        public ControlNode _tooltip;
        public ControlNode _arrow;
        public ContainerNode _rightBounds;
        public System.Collections.Generic.IReadOnlyCollection<MultilineBitmapTextNode> _tooltiptxtPressGameCollect;
        public System.Collections.Generic.IReadOnlyCollection<BitmapTextNode> _tooltiptxtPressGamePlay;

        public SagaTutorialEnterMachineView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // Both arrays use the same order, so index 0 pairs leftBounds with the left-side
            // action and index 1 pairs rightBounds with the right-side action. The array copies
            // the field values present when this body runs and does not follow later changes to
            // the fields.
            _positionBoundsNodes = new AbstractNode[] {_leftBounds, _rightBounds};
            _changePositionsAction = new System.Action[] {ArrowType_LeftSide, ArrowType_RightSide};
        }

        /// <summary>
        /// Starts with an empty handler, so raising it needs no null check even when nothing has
        /// subscribed.
        /// </summary>
        public event Action Disposing = () => { };
        public WidgetNode[] ClickableAreaNodes {
            // Builds a new array on each read, so a caller changing it does not affect the view.
            get { return new WidgetNode[] {_tutorial}; }
        }
        public Vector2D[] HighlightTargets {
            get { return new Vector2D[] { TransformModel.Position}; }
        }

        public ContainerNode RootNode
        {
            get { return this; }
        }

        public IContentManager GetContentManager
        {
            get { return ContentManager; }
        }

        public Texture2D HighlightMaskTexture
        {
            get { return this.ContentManager.Load<Texture2D>("mask_machine.png"); }
        }

        private readonly AbstractNode[] _positionBoundsNodes;
        /// <summary>
        /// Returns the stored array itself, so writes into it change what later callers see.
        /// </summary>
        public AbstractNode[] PositionBoundsNodes { get { return _positionBoundsNodes; } }

        private readonly System.Action[] _changePositionsAction;
        public System.Action[] ShowPositionActions { get { return _changePositionsAction; } } //change positions

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Raised before base.Dispose, so handlers run ahead of the base class cleanup; it
                // is skipped when disposing is false.
                Disposing();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Each of these methods only posts an event name; that control node's state machine in the
        /// scene decides what the event does.
        /// </summary>
        public void ArrowType_LeftSide() { this._arrowType.PostStateMachineEvent("leftSide"); }
        public void ArrowType_RightSide() { this._arrowType.PostStateMachineEvent("rightSide"); }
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
            // Each lookup searches inside a node found earlier, so this order matters: tutorial
            // comes before arrowType, and arrowType comes before its four children.
            this._tutorial = this._sceneObject.FindById<WidgetNode>("tutorial");
            this._arrowType = this._tutorial.FindById<ControlNode>("arrowType");
            this._leftBounds = this._arrowType.FindById<ContainerNode>("leftBounds");
            this._tooltip = this._arrowType.FindById<ControlNode>("tooltip");
            this._arrow = this._arrowType.FindById<ControlNode>("arrow");
            this._rightBounds = this._arrowType.FindById<ContainerNode>("rightBounds");
            this._tooltiptxtPressGameCollect = this._tooltip.FindAllById<MultilineBitmapTextNode>("txtPressGameCollect");
            this._tooltiptxtPressGamePlay = this._tooltip.FindAllById<BitmapTextNode>("txtPressGamePlay");
            base.InitializeComponents();
        }
    }
}
