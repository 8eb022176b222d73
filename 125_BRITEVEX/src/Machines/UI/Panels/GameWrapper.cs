/*
 * Declares a UI control with no behaviour of its own, tied by its SceneResource attribute to the
 * 'GameWrapper/sceneGameWrapper@.object' resource.
 */
using SF.Common.UI;
using SF.Common.UI.Slot;
using Monosyne.Content;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.UI.Panels
{
    [SceneResource("GameWrapper/sceneGameWrapper@.object", ScreenConstructor.ScreensConstructorParamsWithModels)]
    public class GameWrapper : UIControlV3
    {
        public GameWrapper(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }
    }
}
