/*
 * Declares a UI control for a door frame that is bound to a version-20 scene resource, with a
 * multi-scene list of two frame variants. Its component setup only runs the base initialization
 * and adds no nodes or behaviour of its own.
 */
using Monosyne.Scene.V3;
using SF.Common.UI;
using Monosyne.Content;
using ContentSystem.Scenes;

namespace BRITEVEX.DoorsGame.View
{
    [SceneResource("DoorsGame/GameBoard/sceneFrame_1.object",
        ScreenConstructor.UIControl,
        SceneVersion.Version20)]
    [MultiSceneResource(
        SceneVersion.Version20,
        "DoorsGame/GameBoard/sceneFrame_0.object",
        "DoorsGame/GameBoard/sceneFrame_1.object")]
    public class CabinDoorFrameView : UIControlV3
    {
        #region Constructor
        public CabinDoorFrameView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager) { }
        #endregion

        #region UIControlV3 Members
        protected override void InitializeComponents()
        {
            base.InitializeComponents();
        }
        #endregion
    }
}
