/*
 * Shows a tooltip image on the picking screen, chosen by the current level. Initialize creates a
 * web image node under the view's tooltip placeholder and sets its image. Update changes the image
 * for a new level, and Deinitialize removes the node and tears down the view. Update uses the
 * node, so it belongs between Initialize and Deinitialize.
 */
using JetBrains.Annotations;
using Monosyne.Content;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.Utils;
using Monosyne.Scene.V3;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using BRITEVEX.ElevatorMiniGame.Game.Common.DynamicAssets;
using BRITEVEX.ElevatorMiniGame.Game.Common.Utils;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.View;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Tooltip
{
    internal class ElevatorMiniGameTooltip : IElevatorMiniGameTooltip
    {
        private readonly IElevatorMiniGameViewTooltip _view;
        private readonly SF.Common.Network.IWebImageLoader _webImageLoader;
        private readonly IElevatorMiniGameDynamicAssetsManager _assetsManager;

        /// <summary>
        /// Created in Initialize and owned here; null before Initialize and after Deinitialize.
        /// </summary>
        [CanBeNull]
        private WebImageNode _tooltipImageNode;

        #region Constructors

        public ElevatorMiniGameTooltip(IElevatorMiniGameViewTooltip view, SF.Common.Network.IWebImageLoader webImageLoader, IElevatorMiniGameDynamicAssetsManager assetsManager)
        {
            _view = view;
            _webImageLoader = webImageLoader;
            _assetsManager = assetsManager;
        }

        #endregion

        #region IElevatorMiniGameTooltip implementation

        public void Initialize(BonusGameState gameState)
        {
            _view.InitializeTooltip();

            // tooltips image node
            _tooltipImageNode = new WebImageNode(_view.SceneGame, _webImageLoader, true);
            _tooltipImageNode.Id = "tooltipPickingScreen";
            // The node is added to the placeholder here and removed again in Deinitialize.
            _view.TooltipPlaceholder.AddChild(_tooltipImageNode);

            // udpate
            Update(gameState);
        }

        /// <summary>
        /// The null check lets Deinitialize run even if Initialize never ran; the view is torn down
        /// in both cases.
        /// </summary>
        public void Deinitialize()
        {
            // remove tooltip node
            if (_tooltipImageNode != null)
            {
                _view.TooltipPlaceholder.RemoveChild(_tooltipImageNode);
                _tooltipImageNode = null;
            }

            _view.DeinitializeTooltip();
        }

        /// <summary>
        /// The image depends only on gameState.Level, so calling this again for the same level sets
        /// the same image.
        /// </summary>
        public void Update(BonusGameState gameState)
        {
            var image = _assetsManager.GetTooltipImage(gameState.Level);
            _tooltipImageNode.SetImage(image);
        }

        #endregion
    }
}
