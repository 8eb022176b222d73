/*
 * Declares a UI control for a single door that is bound to a version-20 scene resource, with a
 * multi-scene list of two door variants. Its constructor and component setup only forward to the
 * base control and add no door-specific logic.
 */
using ArtEngine.Base;
using Monosyne.Scene.V3;
using ReelsEngine.Helpers;
using SF.Common.UI;
using Monosyne.Content;
using ContentSystem.Scenes;

namespace BRITEVEX.DoorsGame.View
{
    [SceneResource("DoorsGame/GameBoard/sceneDoor_1.object",
        ScreenConstructor.UIControl,
        SceneVersion.Version20)]
    [MultiSceneResource(
        SceneVersion.Version20,
        "DoorsGame/GameBoard/sceneDoor_0.object",
        "DoorsGame/GameBoard/sceneDoor_1.object")]
    public class CabinDoorView : UIControlV3
    {
        #region Constructor
        public CabinDoorView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager) { }
        #endregion

        #region UIControlV3 Members
        protected override void InitializeComponents()
        {
            base.InitializeComponents();
        }
        #endregion
    }
}
