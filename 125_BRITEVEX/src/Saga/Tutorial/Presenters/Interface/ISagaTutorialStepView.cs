/*
 * View contract for one tutorial step. It exposes the clickable widget areas, highlight target
 * points, the root container, a content manager and the texture used as the highlight mask.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Graphics;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Saga.Tutorial.Presenters.Interface
{
    public interface ISagaTutorialStepView : IPresenterView
    {
        WidgetNode[] ClickableAreaNodes { get; }

        Vector2D[] HighlightTargets { get; }

        ContainerNode RootNode { get; }

        IContentManager GetContentManager { get; }

        Texture2D HighlightMaskTexture { get; }
    }
}
