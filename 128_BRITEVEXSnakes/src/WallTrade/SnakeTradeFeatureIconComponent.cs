/*
 * Shows the snakes wall trade feature icon as a cached web image node. SetData checks the model
 * first and logs and does nothing when it is null, of another type, has no URL, or is the shared
 * Empty instance. Otherwise it starts loading the URL asynchronously. Dispose releases the node.
 */
using BRITEVEX.Wall.API.WallTrade.Models;
using BRITEVEX.Snakes.API.Model;
using BRITEVEX.Wall.API.WallTrade;
using XLog;
using BRITEVEX.Segmentation.API;
using System;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using SF.Common.Network;

namespace BRITEVEX.Snakes.WallTrade
{
    public class SnakeTradeFeatureIconComponent : IWallTradeFeatureIconComponent, IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SnakeTradeFeatureIconComponent));
        /// <summary>
        /// Created once in the constructor and exposed through GetView, so each SetData call
        /// reloads into the same node.
        /// </summary>
        private readonly WebImageCachedNode _featureIcon;

        public AbstractNode GetView => _featureIcon;

        public SnakeTradeFeatureIconComponent(Game game, IWebImageLoader loader)
        {
            _featureIcon = new WebImageCachedNode(game, loader, true);
        }

        public void SetData(IWallTradeFeatureIconModel model)
        {
            if (IsModelCorrect(model))
            {
                var snakeModel = model as SnakeWallTradeIconModel;

                _featureIcon.SpriteFrameSheetReference = null;
                // The cast cannot be null here because IsModelCorrect has already checked the
                // type.
                _featureIcon.LoadAsync(snakeModel?.FeatureIconImageUrl, nameof(SnakeTradeFeatureIconComponent));
            }
        }

        /// <summary>
        /// The checks run in order and stop at the first failure, each with its own log message. An
        /// Empty model whose URL is empty therefore gets the URL message, not the Empty one.
        /// </summary>
        private bool IsModelCorrect(IWallTradeFeatureIconModel model)
        {
            if (model == null)
            {
                Log.Error("Can not set Snake Wall Trade icon data, because model is null");
                return false;
            }

            var snakeModel = model as SnakeWallTradeIconModel;

            if (snakeModel == null)
            {
                Log.Error("Can not set Snake Wall Trade icon data, because model is not type SnakeWallTradeIconModel");
                return false;
            }

            if (string.IsNullOrEmpty(snakeModel.FeatureIconImageUrl))
            {
                Log.Error("Can not set Snake Wall Trade icon data, because FeatureIconImageUrl is null or empty");
                return false;
            }

            if (ReferenceEquals(snakeModel, SnakeWallTradeIconModel.Empty))
            {
                Log.Error("Can not set Snake Wall Trade icon data, because SnakeWallTradeIconModel is Empty");
                return false;
            }

            return true;
        }

        public void Dispose()
        {
            _featureIcon?.Dispose();
        }
    }
}
