/*
 * Drives the gate step of the saga tutorial scene. InitializeComponents looks up the named nodes
 * of the loaded scene, and the step-view properties then expose those nodes, a mask texture and
 * the view's own position. Each small public method posts one named event to the state machine of
 * the corner container, tooltip or arrow node to switch its visual state. The constructor pairs
 * four corner bounds nodes with four corner-selecting actions in matching order, and Dispose
 * raises Disposing after base.Dispose has run.
 */
namespace BRITEVEX.Saga.Tutorial.View.Island
{
    using ContentSystem.Scenes;

    using Monosyne;
    using Monosyne.Content;
    using Monosyne.Graphics;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;

    using SF.Common.UI;
    using BRITEVEX.Presenters.Presenter;
    using BRITEVEX.Saga.Tutorial.Presenters.Interface;

    using System;

    using Core.Utils;

    using Monosyne.Ext;

    /// <summary>
    /// The saga tutorial gate step view.
    /// </summary>
    [SceneResource("Saga/Tutorial/sceneGateStep.object", ScreenConstructor.Threaded)]
    public class SagaTutorialGateView : UIControlV3, ISagaTutorialStepView
    {
        #region Fields

        /// <summary>
        /// The _tutorial.
        /// </summary>
        public WidgetNode _tutorial;

        /// <summary>
        /// The _bottom left bounds.
        /// </summary>
        public ControlNode _bottomLeftBounds;

        /// <summary>
        /// The _top right bounds.
        /// </summary>
        public ControlNode _topRightBounds;

        /// <summary>
        /// The _top left bounds.
        /// </summary>
        public ControlNode _topLeftBounds;

        /// <summary>
        /// The _bottom right bounds.
        /// </summary>
        public ControlNode _bottomRightBounds;

        /// <summary>
        /// The _arrow type.
        /// </summary>
        public ControlNode _arrowType;

        /// <summary>
        /// The _tooltip.
        /// </summary>
        public ControlNode _tooltip;

        /// <summary>
        /// The _arrow.
        /// </summary>
        public ControlNode _arrow;

        /// <summary>
        /// The txt unlock game.
        /// </summary>
        public MultilineBitmapTextNode _txtUnlockGame;

        /// <summary>
        /// node bounds
        /// </summary>
        private readonly AbstractNode[] _positionBoundsNodes;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SagaTutorialGateView"/> class.
        /// </summary>
        /// <param name="rootNode">
        /// The root node.
        /// </param>
        /// <param name="contentManager">
        /// The content manager.
        /// </param>
        public SagaTutorialGateView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // Entries are ordered bottom-left, bottom-right, top-left, top-right, the same order
            // as the actions array below, so index i of PositionBoundsNodes and index i of
            // ShowPositionActions name the same corner. The array stores the field values as they
            // are when this constructor body runs; assigning one of those fields later does not
            // change its entry here.
            this._positionBoundsNodes = new AbstractNode[] { _bottomLeftBounds, _bottomRightBounds, _topLeftBounds, _topRightBounds };
            // Each action posts the matching corner event to _arrowType; for example, index 2 runs
            // ArrowType_TopLeft, which posts "topLeft".
            _changePositionsAction = new Action[]
                                         {
                                             this.ArrowType_BottomLeft, 
                                             this.ArrowType_BottomRight, 
                                             this.ArrowType_TopLeft, 
                                             this.ArrowType_TopRight
                                         };
        }

        #endregion

        #region Public Events

        /// <summary>
        /// The event that will occur when this instance is disposing.
        /// </summary>
        public event Action Disposing = () => { };

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the mask texture.
        /// </summary>
        public Texture2D HighlightMaskTexture
        {
            get
            {
                // Loads the mask asset by name through this view's content manager on every read
                // of the property, with no caching in this class.
                return ContentManager.Load<Texture2D>("mask_gate.png");
            }
        }

        /// <summary>
        /// Gets RootNode.
        /// </summary>
        public ContainerNode RootNode
        {
            get
            {
                // The view is itself the scene container, so the step interface receives this
                // instance as its root.
                return this;
            }
        }

        /// <summary>
        /// Клэмпим по краям экрана
        /// </summary>
        public AbstractNode[] PositionBoundsNodes
        {
            get
            {
                // Returns the array built in the constructor rather than a copy, so a caller that
                // replaces an element changes what every later reader sees.
                return _positionBoundsNodes;
            }
        }

        /// <summary>
        /// The position show.
        /// </summary>
        private readonly Action[] _changePositionsAction;

        /// <summary>
        /// The position show.
        /// </summary>
        public Action[] ShowPositionActions
        {
            get
            {
                // Returns the shared action array from the constructor, in the same corner order
                // as PositionBoundsNodes.
                return _changePositionsAction;
            }
        }

        public WidgetNode[] ClickableAreaNodes
        {
            get
            {
                // Builds a new one-element array on each read, so the tutorial widget is the only
                // clickable area this step reports.
                return new[] { this._tutorial };
            }
        }

        /// <summary>
        /// Gets HighlightTargets.
        /// </summary>
        public Vector2D[] HighlightTargets
        {
            get
            {
                // Uses the view's own transform position as it is, with no conversion into a
                // parent's space, unlike the prize chest view, which converts when it has a
                // parent.
                return new[] { this.TransformModel.Position };
            }
        }

        public IContentManager GetContentManager
        {
            get
            {
                // Exposes the protected ContentManager to code that only holds the step interface.
                return this.ContentManager;
            }
        }

        #endregion

        #region Methods

        public void ArrowType_TopLeft()
        {
            // The four ArrowType methods differ only in the event string they post to _arrowType,
            // and ShowPositionActions reaches them by corner index.
            this._arrowType.PostStateMachineEvent("topLeft");
        }

        public void ArrowType_TopRight()
        {
            this._arrowType.PostStateMachineEvent("topRight");
        }


        public void ArrowType_BottomRight()
        {
            this._arrowType.PostStateMachineEvent("bottomRight");
        }

        public void ArrowType_BottomLeft()
        {
            this._arrowType.PostStateMachineEvent("bottomLeft");
        }        
        
        public void Tooltip_Show()
        {
            // The tooltip and the arrow each accept the same four events (show, static, hide and
            // empty), posted to their own nodes, and both nodes were found under _arrowType.
            this._tooltip.PostStateMachineEvent("show");
        }
        public void Tooltip_Static()
        {
            this._tooltip.PostStateMachineEvent("static");
        }
        public void Tooltip_Hide()
        {
            this._tooltip.PostStateMachineEvent("hide");
        }
        public void Tooltip_Empty()
        {
            this._tooltip.PostStateMachineEvent("empty");
        }

        public void Arrow_Show()
        {
            this._arrow.PostStateMachineEvent("show");
        }
        public void Arrow_Static()
        {
            this._arrow.PostStateMachineEvent("static");
        }
        public void Arrow_Hide()
        {
            this._arrow.PostStateMachineEvent("hide");
        }
        public void Arrow_Empty()
        {
            this._arrow.PostStateMachineEvent("empty");
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="disposing">
        /// The disposing.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Base disposal runs first, and the Disposing event fires only when disposing is true,
            // not on a call with false.
            base.Dispose(disposing);

            if (disposing)
            {
                // The empty default handler assigned to the event lets it be invoked here without
                // a null check.
                this.Disposing();
            }
        }

        /// <summary>
        /// The initialize components.
        /// </summary>
        protected override void InitializeComponents()
        {
            // Lookups walk down the scene tree. Tutorial comes from the scene object, the four
            // bounds and arrowType from tutorial, tooltip and arrow from arrowType, and the text
            // node from tooltip, so each parent has to be found before its children.
            this._tutorial = this._sceneObject.FindById<WidgetNode>("tutorial");
            this._bottomLeftBounds = this._tutorial.FindById<ControlNode>("bottomLeftBounds");
            this._topRightBounds = this._tutorial.FindById<ControlNode>("topRightBounds");
            this._topLeftBounds = this._tutorial.FindById<ControlNode>("topLeftBounds");
            this._bottomRightBounds = this._tutorial.FindById<ControlNode>("bottomRightBounds");
            this._arrowType = this._tutorial.FindById<ControlNode>("arrowType");
            this._tooltip = this._arrowType.FindById<ControlNode>("tooltip");
            this._arrow = this._arrowType.FindById<ControlNode>("arrow");
            this._txtUnlockGame = this._tooltip.FindById<MultilineBitmapTextNode>("txtUnlockGame");
            // The base initialization runs only after every field above has been assigned.
            base.InitializeComponents();
        }

        #endregion
    }
}
