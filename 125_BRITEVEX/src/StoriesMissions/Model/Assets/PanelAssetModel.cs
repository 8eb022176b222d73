/*
 * Immutable pair of a watermark icon URL and per-step line assets; Empty is one shared instance
 * with an empty URL and no lines.
 */
using System.Collections.Generic;

namespace BRITEVEX.StoriesMissions.Model.Assets {
    public class PanelAssetModel {
        public static readonly PanelAssetModel Empty = new PanelAssetModel(string.Empty, new Dictionary<int, PanelLineAssetModel>());
        
        public readonly string WatermarkIconUrl;
        /// <summary>
        /// Keys are the integer progress steps computed by the builder, and the panel UI config
        /// copies them into its step array.
        /// </summary>
        public readonly Dictionary<int, PanelLineAssetModel> ProgressAssets;

        public PanelAssetModel(string watermarkIconUrl, Dictionary<int, PanelLineAssetModel> progressAssets) {
            WatermarkIconUrl = watermarkIconUrl;
            ProgressAssets = progressAssets;
        }
    }
}
