/*
 * Sets up the map scene's page. It widens the touch area around the scene object, shifts the node
 * and the scene object by opposite amounts, and handles touches by accepting them.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.ProgressMap.UI;
using BRITEVEX.ProgressMap.UI.Rules;

namespace BRITEVEX.GrizzlyKingMap.UI
{
    [SceneResource("ProgressMapsModule/progressMap_4/scene_info.object", ScreenConstructor.Common, SceneVersion.V3)]
    public class GrizzlyKingMapRules : MapRulesBase
    {
        public GrizzlyKingMapRules(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode,
            contentManager)
        {
        }

        protected override void InitializePages()
        {
            // Worked example for a 1000-wide object: areaScale is 1.5, so the touch area is 1500
            // wide. movingDistance is 250, so this node moves to -250 and _sceneObject moves to
            // +250.
            var sceneObjectSize = _sceneObject.BoundingRect.Size();
            const float movingSpace = 0.25f;
            float areaScale = 1 + movingSpace * 2;
            var areaSize = new Size((int) (sceneObjectSize.Width * areaScale),
                (int) (sceneObjectSize.Height * areaScale));

            TouchableArea = new Rectangle(areaSize);
            float movingDistance = sceneObjectSize.Width * movingSpace;

            TransformModel.Position = new Vector2D(-movingDistance, 0);
            _sceneObject.TransformModel.Position = new Vector2D(movingDistance, 0);

            TouchEvent += OnTouch;
        }

        private void OnTouch(WidgetNode node, AbstractTouchEvent e)
        {
            // Every touch on the area is accepted, with no other handling.
            e.Accept();
        }
    }
}
