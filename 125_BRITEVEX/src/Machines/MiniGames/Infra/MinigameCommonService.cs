/*
 * Places and scales mini-game scenes so they sit centered in the area of the game coordinate
 * system above the bottom panel, keeping each scene's original vertical offset.
 */
using MinigameEngine.Core.Helpers;
using MinigameEngine.Infrastructure.Interface;
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.MiniGames.Infra
{
    public class MinigameCommonService : ICommonService
    {
        private readonly MachineScreenController _screenController;
        private readonly float _panelHeight;

        /// <summary>
        /// Caches the first position seen for each scene, so repeated CenterScene calls reuse that
        /// offset instead of the position CenterScene already changed.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<AbstractNode, Vector2D> _positions = new System.Collections.Generic.Dictionary<AbstractNode, Vector2D>();

        public MinigameCommonService(MachineScreenController screenController, float panelHeight)
        {
            _screenController = screenController;
            _panelHeight = panelHeight;
        }

        public int FooterDrawOrder => 1000;
        
        public void CenterSceneFullPosition(AbstractNode roundScene, Monosyne.Game game)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Example: a coordinate system at 0,0 of 1920x1080 with a 120 panel gives a target of
        /// (960, 480). An 800x600 scene gets origin (400, 300). With a cached Y of 20 and scale
        /// 0.5, its position becomes (960, 490) and its scale 0.5.
        /// </summary>
        public void CenterScene(AbstractNode roundScene, Monosyne.Game game)
        {
            var scaleFactor = _screenController.GetBonusScaleFactor();
            var gameCoordinateSystem = _screenController.GetGameCoordinateSystem();
            var boundingRect = roundScene.BoundingRect;
            var centerOfRoundScene = new Vector2D(boundingRect.Width / 2, boundingRect.Height / 2);
            var position = GetPosition(roundScene);
            var targetCenter = new Vector2D(gameCoordinateSystem.X + gameCoordinateSystem.Width / 2, gameCoordinateSystem.Y + (gameCoordinateSystem.Height - _panelHeight) / 2);
            var transformModel = roundScene.TransformModel;
            transformModel.Origin = centerOfRoundScene;
            transformModel.Position = Vector2D.Add(targetCenter, new Vector2D(0, position.Y * scaleFactor));
            transformModel.Scale = new Vector2D(scaleFactor, scaleFactor);
        }

        private Vector2D GetPosition(AbstractNode scene)
        {
            Vector2D result;
            if (!_positions.TryGetValue(scene, out result))
            {
                result = scene.TransformModel.Position;
                _positions.Add(scene, result);
            }
            return result;
        }

        public void FixSlotCoordinateSystemPosition(AbstractNode roundScene) { }
    }
}
