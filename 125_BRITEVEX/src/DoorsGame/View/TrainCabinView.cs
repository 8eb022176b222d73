/*
 * Train cabin control with no behavior of its own: it only passes construction and initialization
 * on to UIControlV3, and its content comes from the scene resources named in its attributes.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.DoorsGame.View
{
    /// <summary>
    /// The multi-scene attribute lists two cabin scenes, while the single-scene attribute names
    /// only the second of them.
    /// </summary>
    [MultiSceneResourceAttribute(
        SceneVersion.V1,
        "DoorsGame/GameBoard/sceneCabin_0.object",
        "DoorsGame/GameBoard/sceneCabin_1.object")]
    [SceneResourceAttribute("DoorsGame/GameBoard/sceneCabin_1.object")]
    public class TrainCabinView : UIControlV3
    {
        public TrainCabinView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
        }
    }
}
