/*
 * Cuts highlight holes in the tutorial fade overlay. Init takes the fade node out of the tutorial
 * container, puts it under a render-states node that uses the MultiMask effect, and wraps that
 * node in one MultiMaskTextureNode per highlight area, each in select mode with the area's
 * texture, position and scale. The outermost mask node is added back to the container with draw
 * order −1. At most four areas are accepted, and the number of textures must equal the number of
 * areas.
 */
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Graphics;
using Monosyne.Graphics.Effects;
using Monosyne.Scene.V3;
using BRITEVEX.Tutorial.Api.Handler.View;
using BRITEVEX.Tutorial.Handler.Presenter.Base;

namespace BRITEVEX.Tutorial.Handler.Presenter.Additional
{
    public class TutorialHighlightMaskPresenter : TutorialPresenterWithViewBase<IHighlightedTutorial>
    {
        private readonly IHierarchicContentManager _contentManager;
        private readonly ContainerNode _tutorialContainer;
        private readonly TutorialFadeNode _fadeNode;

        public TutorialHighlightMaskPresenter(IHighlightedTutorial view,
                                              IHierarchicContentManager contentManager, 
                                              ContainerNode tutorialContainer, 
                                              TutorialFadeNode fadeNode)
            : base(view)
        {
            _contentManager = contentManager;
            _tutorialContainer = tutorialContainer;
            _fadeNode = fadeNode;
        }

        /// <summary>
        /// The game instance is taken from the fade node so it always matches the node being
        /// masked.
        /// </summary>
        private Game Game { get { return _fadeNode.Game; } }

        public override void Init()
        {
            // Detaching first lets the fade node be reparented under the mask chain.
            _tutorialContainer.RemoveChild(_fadeNode, ComponentRemoveMode.Container);

            var rootMaskNode = new RenderStatesNode(Game);
            rootMaskNode.AddChild(_fadeNode);
            rootMaskNode.RenderStates.Effect = new MultiMask(Game.RenderSupport);
            var maskTarget = AddHighlightsMasks(rootMaskNode);
            // The draw order is set on the outermost mask node, not on the fade node.
            maskTarget.DrawOrder = -1;
            _tutorialContainer.AddChild(maskTarget);
        }

        private AbstractNode AddHighlightsMasks(AbstractNode maskTarget)
        {
            // Each area adds one more level of nested mask, and more than four levels are
            // rejected.
            if (View.HighlightAreas.Length > 4)
            {
                throw new System.NotSupportedException("Monosyne supports not more that 4 masks in depth");
            }
            
            if(View.HighlightTextures.Length != View.HighlightAreas.Length) 
            {
                throw new System.InvalidOperationException($"Highlight textures({View.HighlightTextures.Length}) should have corresponding areas({View.HighlightAreas.Length})");
            }
            
            // Each new mask wraps the previous node: with areas A and B the chain is maskB over
            // maskA over the render-states node, and maskB is returned; with no areas the
            // render-states node itself is returned.
            AbstractNode curTarget = maskTarget;
            for (int i = 0; i < View.HighlightAreas.Length; i++)
            {
                var rect = View.HighlightAreas[i];
                var tex = View.HighlightTextures[i];
                var maskNode = new MultiMaskTextureNode(Game, _contentManager);
                maskNode.MaskModel.MaskTexture = tex;
                // Position is the area's top-left corner. For the scale set below, a 200×100 area
                // over a 100×50 texture gives (2, 2).
                maskNode.MaskModel.Position = RectangleExtension.Position(ref rect);
                // Scale is one when the sizes match. Otherwise the width ratio goes to X and the
                // height ratio to Y.
                maskNode.MaskModel.Scale = rect.Height == tex.Height && rect.Width == tex.Width ? Vector2D.One : new Vector2D((float)rect.Width / tex.Width, (float)rect.Height / tex.Height);
                maskNode.MultiMaskModel.MaskMode = MaskMode.Select;
                maskNode.MaskModel.Enable = true;
                maskNode.AddChild(curTarget);
                curTarget = maskNode;
            }
            return curTarget;
        }
    }
}
