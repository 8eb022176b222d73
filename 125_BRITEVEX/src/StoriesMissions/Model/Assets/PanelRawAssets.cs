/*
 * Bundles what the assets provider returns for one panel info: the watermark url, the panel asset
 * description and the customization. The monitor passes all three into BuildAssetModel.
 */
using BRITEVEX.StoriesMissions.Dto.Assets;

namespace BRITEVEX.StoriesMissions.Model.Assets
{
    public class PanelRawAssets
    {
        public readonly string WatermarkUrl;
        public readonly PanelAssetDto PanelAssets;
        public readonly PanelCustomizationDto Customization;

        public PanelRawAssets(string watermarkUrl, PanelAssetDto panelAssets, PanelCustomizationDto customization)
        {
            WatermarkUrl = watermarkUrl;
            PanelAssets = panelAssets;
            Customization = customization;
        }
    }
}
