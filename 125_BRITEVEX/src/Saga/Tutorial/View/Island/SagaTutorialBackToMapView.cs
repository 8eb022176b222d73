/*
 * A tutorial step view that binds named nodes from its scene resource and gives a highlight mask
 * texture plus the point where that mask should sit. It also forwards show, static, hide and empty
 * events to the tooltip and arrow state machines. InitializeComponents fills the node fields, so
 * HighlightTargets and the Tooltip_ and Arrow_ methods rely on it having run first. Disposing is
 * raised after the base class has disposed, and only on the managed path.
 */
using System;
using Core.Utils;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Graphics;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.Tutorial.Presenters.Interface;

namespace BRITEVEX.Saga.Tutorial.View.Island
{
    [SceneResource("Saga/Tutorial/sceneBackMapStep@.object")]
    public class SagaTutorialBackToMapView : UIControlV3, ISagaTutorialStepView, IPresenterView
    {
        /// <summary>
        /// _tutorial is the search root for _tooltip, _arrow and _maskPlace, and _txtReturnIsland
        /// is found inside _tooltip.
        /// </summary>
        public WidgetNode _tutorial;
        public ControlNode _tooltip;
        public ControlNode _arrow;
        public ControlNode _maskPlace;
        public MultilineBitmapTextNode _txtReturnIsland;

        public SagaTutorialBackToMapView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        public ContainerNode RootNode => this;
        /// <summary>
        /// Reports no clickable areas for this step.
        /// </summary>
        public WidgetNode[] ClickableAreaNodes { get; } = Array<WidgetNode>.Empty;
        public IContentManager GetContentManager => this.ContentManager;

        /// <summary>
        /// Starts as an empty lambda so Dispose can invoke it with no null check, even when no
        /// handler was added.
        /// </summary>
        public event Action Disposing = () => { };

        /// <summary>
        /// Asks the content manager for the texture on every get rather than holding it in a field.
        /// </summary>
        public Texture2D HighlightMaskTexture => this.ContentManager.Load<Texture2D>("mask_gate.png");

        public Monosyne.Vector2D[] HighlightTargets
        {
            get
            {
                // Without a parent there is no space to convert into, so the mask place's world
                // origin is returned.
                if (this.Parent == null)
                    return new[] {this._maskPlace.CalculateLocalToWorld(Monosyne.Vector2D.Zero)};
                // Example: a mask place at world (300, 200) under an unscaled parent whose origin
                // is at world (100, 50) yields (200, 150) in the parent's space.
                var worldPosition = this._maskPlace.CalculateLocalToWorld(Monosyne.Vector2D.Zero);
                var localPosition = this.Parent.CalculateWorldToLocal(worldPosition);
                return new[] {localPosition};
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The base dispose runs before the event, so handlers see a view that has already been
            // torn down.
            base.Dispose(disposing);
            if (disposing)
                this.Disposing();
        }

        public void Tooltip_Show()
        {
            // Each Tooltip_ and Arrow_ method posts one named event without waiting, and the
            // node's state machine decides how it moves between states.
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

        protected override void InitializeComponents()
        {
            // Lookups run parent first because each later search starts from a node found earlier,
            // and base.InitializeComponents runs only after all fields are set.
            this._tutorial = this._sceneObject.FindById<WidgetNode>("tutorial");
            this._tooltip = this._tutorial.FindById<ControlNode>("tooltip");
            this._arrow = this._tutorial.FindById<ControlNode>("arrow");
            this._maskPlace = this._tutorial.FindById<ControlNode>("maskPlace");
            this._txtReturnIsland = this._tooltip.FindById<MultilineBitmapTextNode>("txtReturnIsland");
            base.InitializeComponents();
        }
    }
}
