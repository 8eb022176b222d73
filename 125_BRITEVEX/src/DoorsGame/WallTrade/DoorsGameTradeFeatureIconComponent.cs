/*
 * Shows the doors-game icon inside a wall trade entry by loading a web image into a cached image
 * node. The factory creates this component. SetData accepts only a non-empty
 * DoorsGameWallTradeIconModel with an image URL, and any other input is logged and ignored,
 * leaving the previous image in place. GetView exposes the node so callers can place it in their
 * scene. Dispose releases the node, so the view must not be used afterwards.
 */
using System;
using SF.Common.UI;
using BRITEVEX.DoorsGame.API.Model;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.Wall.API.WallTrade.Models;
using XLog;

namespace BRITEVEX.DoorsGame.WallTrade
{
    public class DoorsGameTradeFeatureIconComponent : IWallTradeFeatureIconComponent, IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("DoorsGameTradeFeatureIconComponent");
        private readonly SF.Common.UI.Controls.V3.WebImageCachedNode.WebImageCachedNode _featureIcon;
        public Monosyne.Scene.V3.AbstractNode GetView => _featureIcon;
        public DoorsGameTradeFeatureIconComponent(Monosyne.Game game, SF.Common.Network.IWebImageLoader loader)
        {
            _featureIcon = new SF.Common.UI.Controls.V3.WebImageCachedNode.WebImageCachedNode(game, loader, true);
        }

        /// <summary>
        /// Validation runs first, so the cast below always yields a DoorsGameWallTradeIconModel
        /// with a non-empty URL. The string passed to LoadAsync is a caller label.
        /// </summary>
        public void SetData(IWallTradeFeatureIconModel model)
        {
            if (IsModelCorrect(model))
            {
                DoorsGameWallTradeIconModel iconModel = model as DoorsGameWallTradeIconModel;
                // The sprite-sheet reference is cleared before loading, so the loaded web image is
                // what the node shows.
                _featureIcon.SpriteFrameSheetReference = null;
                _featureIcon.LoadAsync(iconModel?.FeatureIconImageUrl, "DoorsGameTradeFeatureIconComponent");
            }
        }

        /// <summary>
        /// The checks run in order and stop at the first failure, so each rejected model produces
        /// exactly one error log. The URL check runs before the Empty comparison.
        /// </summary>
        private bool IsModelCorrect(IWallTradeFeatureIconModel model)
        {
            if (model == null)
            {
                Log.Error("Can not set Doors Game Wall Trade icon data, because model is null");
                return false;
            }
            DoorsGameWallTradeIconModel iconModel = model as DoorsGameWallTradeIconModel;
            if (iconModel == null)
            {
                Log.Error("Can not set Doors Game Trade icon data, because model is not type DoorsGameWallTradeIconModel");
                return false;
            }
            if (string.IsNullOrEmpty(iconModel.FeatureIconImageUrl))
            {
                Log.Error("Can not set Doors Game Wall Trade icon data, because FeatureIconImageUrl is null or empty");
                return false;
            }
            if (iconModel == DoorsGameWallTradeIconModel.Empty)
            {
                Log.Error("Can not set Doors Game Wall Trade icon data, because DoorsGameWallTradeIconModel is Empty");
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
