/*
 * Manages the two web image nodes behind the picking screen, one for the theme background and one
 * for the scene background. Initialize must run before either update, because it creates the nodes
 * and adds them to the view's placeholders. Deinitialize removes and drops the nodes before
 * tearing down the view background. A repeated call skips the nodes that were already cleared.
 */
using JetBrains.Annotations;
using Monosyne.Components;
using SF.Common.Network;
using SF.Common.UI.Controls.V3;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using BRITEVEX.ElevatorMiniGame.Game.Common.DynamicAssets;
using BRITEVEX.ElevatorMiniGame.Game.Common.Utils;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.View;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Background
{
    internal class ElevatorMiniGameBackground : IElevatorMiniGameBackground
    {
        [NotNull]
        private readonly IElevatorMiniGameViewBackground _view;
        [NotNull]
        private readonly IWebImageLoader _webImageLoader;
        [NotNull]
        private readonly IElevatorMiniGameDynamicAssetsManager _assetsManager;
        private WebImageNode _themeBgImageNode;
        private WebImageNode _sceneBgImageNode;

        public ElevatorMiniGameBackground(
            [NotNull] IElevatorMiniGameViewBackground view, 
            [NotNull] IWebImageLoader webImageLoader, 
            [NotNull] IElevatorMiniGameDynamicAssetsManager assetsManager
            )
        {
            _view = view;
            _webImageLoader = webImageLoader;
            _assetsManager = assetsManager;
        }

        public void Initialize([NotNull] BonusGameState gameState, [NotNull] string levelType)
        {
            _view.InitializeBackground();

            // Both nodes are built with the view's scene game and the shared web image loader; the
            // Ids tell the two nodes apart.
            _themeBgImageNode = new WebImageNode(_view.SceneGame, _webImageLoader, true)
            {
                Id = "themeBgPickingScreen"
            };
            _view.ThemeBgPlaceholder.AddChild(_themeBgImageNode);

            _sceneBgImageNode = new WebImageNode(_view.SceneGame, _webImageLoader, true)
            {
                Id = "sceneBgPickingScreen"
            };
            _view.SceneBgPlaceholder.AddChild(_sceneBgImageNode);

            // The first images are set at once from the given state and level type, so both nodes
            // show the current level immediately.
            UpdateTheme(gameState);
            UpdateScene(gameState, levelType);
        }

        public void Deinitialize()
        {
            if (_themeBgImageNode != null)
            {
                _view.ThemeBgPlaceholder.RemoveChild(_themeBgImageNode);
                _themeBgImageNode = null;
            }

            if (_sceneBgImageNode != null)
            {
                _view.SceneBgPlaceholder.RemoveChild(_sceneBgImageNode);
                _sceneBgImageNode = null;
            }
                
            _view.DeinitializeBackground();
        }

        /// <summary>
        /// The theme key is fixed to "regular", so the chosen image does not depend on gameState.
        /// The node must exist, so this only works between Initialize and Deinitialize.
        /// </summary>
        public void UpdateTheme([NotNull] BonusGameState gameState)
        {
            var theme = "regular";
            var assetLink = _assetsManager.GetThemeBackground(theme);
            _themeBgImageNode.SetImage(assetLink);
        }

        /// <summary>
        /// The scene link is looked up from gameState.Level together with levelType, so updating
        /// after a pick needs both the new state and its level type.
        /// </summary>
        public void UpdateScene([NotNull] BonusGameState gameState, [NotNull] string levelType)
        {
            var backgroundLink = _assetsManager.GetSceneBackground(gameState.Level, levelType);
            _sceneBgImageNode.SetImage(backgroundLink);
        }
    }
}
