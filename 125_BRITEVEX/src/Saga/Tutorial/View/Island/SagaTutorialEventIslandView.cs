/*
 * Scene-backed view for the event island tutorial step: InitializeComponents resolves the tooltip,
 * arrow, mask anchor and text nodes from the loaded scene, and the view exposes a highlight mask
 * texture and target position built from them. The public Show, Static, Hide and Empty methods
 * post named events to the tooltip and arrow state machines, so the nodes must be resolved before
 * those methods are called. Disposal raises Disposing for listeners.
 */
using System;
using ContentSystem.Scenes;
using Core.Utils;
using JetBrains.Annotations;
using Monosyne;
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
    [SceneResource("Saga/Tutorial/sceneEventIslandStep@.object", ScreenConstructor.UIScalingModeConstructor, SceneVersion.V3), UsedImplicitly]
    public class SagaTutorialEventIslandView : UIControlV3, ISagaTutorialStepView, IPresenterView
    {
        public WidgetNode _tutorial;
        public ControlNode _tooltip;
        public ControlNode _arrow;
        public ControlNode _maskPlace;

        public LayeredBitmap2TextNode _txtExploreEventIsland;
        /** Tooltip text node for event island */
        public LayeredBitmap2TextNode _txtSpecialEventIsland;

        /// <summary>
        /// Starts with a no-op handler so Dispose can invoke it without a null check.
        /// </summary>
        public event Action Disposing = () => { };


        public SagaTutorialEventIslandView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        public ContainerNode RootNode => this;
        /// <summary>
        /// This view exposes no nodes as clickable areas for the step.
        /// </summary>
        public WidgetNode[] ClickableAreaNodes => Array<WidgetNode>.Empty;
        public IContentManager GetContentManager => ContentManager;
        /// <summary>
        /// Loads the texture through the content manager on every read of the property.
        /// </summary>
        public Texture2D HighlightMaskTexture => ContentManager.Load<Texture2D>("mask_gate.png");
        public Vector2D[] HighlightTargets
        {
            get
            {
                // Without a parent there is no frame to convert into, so the mask anchor's world
                // origin is the only highlight target.
                if (Parent == null)
                {
                    return new[] { _maskPlace.CalculateLocalToWorld(Vector2D.Zero) };
                }

                // Converts the mask anchor's origin into the parent's local space; for an
                // unrotated, unscaled parent at world (100, 50), a mask at world (300, 200) yields
                // (200, 150).
                var maskWorldPosition = _maskPlace.CalculateLocalToWorld(Vector2D.Zero);
                var maskLocalPosition = Parent.CalculateWorldToLocal(maskWorldPosition);

                return new[] { maskLocalPosition };
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Listeners run only on explicit disposal, after the base Dispose has run, and not
            // when disposing is false.
            base.Dispose(disposing);

            if (disposing)
            {
                Disposing();
            }
        }

        #region SceneStateMachinesMethods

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

        public void Arrow_Show()
        {
            _arrow.PostStateMachineEvent("show");
        }

        public void Arrow_Static()
        {
            _arrow.PostStateMachineEvent("static");
        }

        public void Arrow_Hide()
        {
            _arrow.PostStateMachineEvent("hide");
        }

        public void Arrow_Empty()
        {
            _arrow.PostStateMachineEvent("empty");
        }

        #endregion

        protected override void InitializeComponents()
        {
            // Every lookup below starts from the tutorial node or the tooltip, so the node ids
            // must match the scene's hierarchy; all fields are set before the base initialization
            // runs.
            _tutorial = _sceneObject.FindById<WidgetNode>("tutorial");
            _tooltip = _tutorial.FindById<ControlNode>("tooltip");
            _arrow = _tutorial.FindById<ControlNode>("arrow");
            _maskPlace = _tutorial.FindById<ControlNode>("maskPlace");
            _txtExploreEventIsland = _tooltip.FindById<LayeredBitmap2TextNode>("txtExploreEventIsland");
            _txtSpecialEventIsland = _tooltip.FindById<LayeredBitmap2TextNode>("txtSpecialEventIsland");
            base.InitializeComponents();
        }
    }
}
