/*
 * Collects the pieces of one tutorial step for a presenter: each arrow becomes a child node and
 * records its position as a highlight target, while clickable widgets are only listed. The content
 * manager comes from the most recently added arrow, so the mask texture can be loaded only after
 * at least one AddArrow call. Listeners of Disposing are told after the base disposal has run.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Saga.Tutorial.Presenters.Interface;
using Monosyne.Content;
using Monosyne.Graphics;

namespace BRITEVEX.Saga.Tutorial.View
{
    public class SagaTutorialStepsContainer : ContainerNode, ISagaTutorialStepView
    {
        private readonly string _maskTextureName;
        private IContentManager _contentManager;
        private readonly List<WidgetNode> _clickTargets = new List<WidgetNode>();
        private readonly List<Vector2D> _highlightTargets = new List<Vector2D>();

        /// <summary>
        /// Starts with an empty handler, so raising it needs no null check.
        /// </summary>
        public event Action Disposing = () => { }; 

        public SagaTutorialStepsContainer(Game game, string maskTextureName)
            : base(game, 0)
        {
            _maskTextureName = maskTextureName;
        }

        public IContentManager GetContentManager
        {
            get { return _contentManager; }
        }

        public Texture2D HighlightMaskTexture
        {
            // Throws if no arrow has been added yet, because the content manager is still null.
            get { return _contentManager.Load<Texture2D>(_maskTextureName); }
        }

        public void AddArrow(UIControlV3 arrow)
        {
            AddChild(arrow);
            _contentManager = arrow.ContentManager;
            _highlightTargets.Add(arrow.TransformModel.Position);
        }

        public void AddClickTarget(WidgetNode widgetNode)
        {
            _clickTargets.Add(widgetNode);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            Disposing();
        }

        public WidgetNode[] ClickableAreaNodes
        {
            // Returns a new array, so callers cannot change the stored list.
            get { return _clickTargets.ToArray(); }
        }

        public Vector2D[] HighlightTargets
        {
            get { return _highlightTargets.ToArray(); }
        }

        public ContainerNode RootNode
        {
            get { return this; }
        }
    }
}
