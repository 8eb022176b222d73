namespace BRITEVEX.Saga.Tutorial.View.Island
{
    using ContentSystem.Scenes;

    using Core.Utils;

    using Monosyne;
    using Monosyne.Content;
    using Monosyne.Graphics;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;

    using SF.Common.UI;
    using BRITEVEX.Presenters.Presenter;
    using BRITEVEX.Saga.Tutorial.Presenters.Interface;

    using System;

    using Monosyne.Ext;

    /// <summary>
    /// The saga tutorial stars collected step view.
    /// </summary>
    [SceneResource("Saga/Tutorial/sceneStarStep.object", ScreenConstructor.Threaded)]
    public class SagaTutorialStarsCollectedView : UIControlV3, ISagaTutorialStepView
    {
        #region Fields

        /// <summary>
        /// The _tutorial.
        /// </summary>
        public WidgetNode _tutorial;

        /// <summary>
        /// The _tooltip.
        /// </summary>
        public ControlNode _tooltip;

        /// <summary>
        /// The _arrow.
        /// </summary>
        public ControlNode _arrow;

        /// <summary>
        /// The txt here stars description.
        /// </summary>
        public MultilineBitmapTextNode _txtHereStarsDescription;

        /// <summary>
        /// The _txt here stars title.
        /// </summary>
        public BitmapTextNode _txtHereStarsTitle;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SagaTutorialStarsCollectedView"/> class.
        /// </summary>
        /// <param name="rootNode">
        /// The root node.
        /// </param>
        /// <param name="contentManager">
        /// The content manager.
        /// </param>
        public SagaTutorialStarsCollectedView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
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
        /// Gets RootNode.
        /// </summary>
        public ContainerNode RootNode
        {
            get
            {
                // The view itself is the root container the tutorial works with.
                return this;
            }
        }

        /// <summary>
        /// Gets ClickableAreaNodes.
        /// </summary>
        public WidgetNode[] ClickableAreaNodes
        {
            get
            {
                // This step has no clickable area. It returns an empty array rather than null.
                return Array<WidgetNode>.Empty;
            }
        }

        public IContentManager GetContentManager
        {
            get
            {
                return this.ContentManager;
            }
        }


        /// <summary>
        /// Gets the mask texture.
        /// </summary>
        public Texture2D HighlightMaskTexture
        {
            get
            {
                // The texture is loaded through ContentManager on every read and is not kept in a
                // field.
                return ContentManager.Load<Texture2D>("mask_gate.png");
            }
        }

        /// <summary>
        /// Gets HighlightTargets.
        /// </summary>
        public Vector2D[] HighlightTargets
        {
            get
            {
                // With no parent there is no space to convert into, so the local position is used
                // as it is.
                if (Parent == null)
                {
                    return new[] { this.TransformModel.Position };
                }

                // This view's origin is taken to world space and then into the parent's local
                // space. With a parent that only translates, this amounts to subtracting the
                // parent's world offset.
                var worldPosition = this.CalculateLocalToWorld(Vector2D.Zero);
                var innerPosition = Parent.CalculateWorldToLocal(worldPosition);

                return new[] { innerPosition };
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="disposing">
        /// The disposing.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Base disposal runs before subscribers are told. Subscribers hear only of
            // Dispose(true). The empty initial handler keeps the event from being null.
            base.Dispose(disposing);

            if (disposing)
            {
                this.Disposing();
            }
        }

        public void Tooltip_Show()
        {
            // Tooltip and arrow each take show, static, hide and empty. The names must match the
            // node state machines in the scene resource.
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
        /// The initialize components.
        /// </summary>
        protected override void InitializeComponents()
        {
            this._tutorial = this._sceneObject.FindById<WidgetNode>("tutorial");
            // Tooltip and arrow sit directly under tutorial with no arrowType node, so this view
            // posts no corner events.
            this._tooltip = this._tutorial.FindById<ControlNode>("tooltip");
            this._arrow = this._tutorial.FindById<ControlNode>("arrow");
            // Both texts are looked up inside _tooltip, so _tooltip must be assigned first.
            this._txtHereStarsDescription = this._tooltip.FindById<MultilineBitmapTextNode>("txtHereStarsDescription");
            this._txtHereStarsTitle = this._tooltip.FindById<BitmapTextNode>("txtHereStarsTitle");
            base.InitializeComponents();
        }

        #endregion
    }
}
