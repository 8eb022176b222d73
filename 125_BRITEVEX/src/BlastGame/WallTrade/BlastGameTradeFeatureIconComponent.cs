/*
 * Shows the Blast Game feature icon in a wall trade entry by loading a web image into a cached
 * image node. The node is created once in the constructor and exposed through GetView. SetData
 * checks the model and, only if it passes, starts loading the icon URL into that same node, so
 * repeated calls reuse one view. A rejected model is logged and leaves whatever image the node
 * already had.
 */
using Monosyne.Components;
using Monosyne.Scene.V3;
using SF.Common.Network;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using BRITEVEX.BlastGame.API.Model;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.Wall.API.WallTrade.Models;
using System;
using XLog;

namespace BRITEVEX.BlastGame.WallTrade
{
    public class BlastGameTradeFeatureIconComponent : IWallTradeFeatureIconComponent,  IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("BlastGameTradeFeatureIconComponent");

        private readonly WebImageCachedNode _featureIcon;
        public AbstractNode GetView => _featureIcon;
        
        public BlastGameTradeFeatureIconComponent(Monosyne.Game game, IWebImageLoader loader)
        {
            _featureIcon = new WebImageCachedNode(game, loader, true);
        }
        
        public void SetData(IWallTradeFeatureIconModel model)
        {
            if (!IsModelCorrect(model))
            {
                return;
            }
            
            // The cast cannot fail here, as IsModelCorrect has already required this type and a
            // non-empty URL.
            var modelData = model as BlastGameWallTradeIconModel;
            _featureIcon.SpriteFrameSheetReference = null;
            _featureIcon.LoadAsync(modelData?.FeatureIconImageUrl, nameof(BlastGameTradeFeatureIconComponent));
        }

        /// <summary>
        /// The checks run in order: null, wrong type, empty URL, then the shared Empty instance;
        /// the first one that fails logs its reason and returns false.
        /// </summary>
        private bool IsModelCorrect(IWallTradeFeatureIconModel model)
        {
            if (model == null)
            {
                Log.Error("Can not set Blast Game Wall Trade icon data, because model is null");

                return false;
            }

            var modelData = model as BlastGameWallTradeIconModel;
            if (modelData == null)
            {
                Log.Error("Can not set Blast Game Trade icon data, because model is not type BlastGameWallTradeIconModel");
                
                return false;
            }

            if (string.IsNullOrEmpty(modelData.FeatureIconImageUrl))
            {
                Log.Error("Can not set Blast Game Wall Trade icon data, because FeatureIconImageUrl is null or empty");
                
                return false;
            }

            if (modelData == BlastGameWallTradeIconModel.Empty)
            {
                Log.Error("Can not set Blast Game Wall Trade icon data, because BlastGameWallTradeIconModel is Empty");

                return false;
            }

            return true;
        }

        /// <summary>
        /// The component owns the node it created, so disposing the component also frees the view
        /// handed out by GetView.
        /// </summary>
        public void Dispose() => _featureIcon?.Dispose();
    }
}
