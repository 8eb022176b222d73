// Stand-in for the framework's feature info video request ("FeatureInfo"/"ShowFeatureInfoVideo",
// BRITEVEX.EventBusExtensions.Events.FeatureInfo.ShowFeatureInfoParams): the video to play (its address, or the dynamic
// asset that holds it) and where; "ShowFeatureInfoImage" takes the picture's address in its place.
using System.Threading;
using SF.Common.UI;

namespace BRITEVEX.EventBusExtensions.Events.FeatureInfo
{
    public class ShowFeatureInfoParams
    {
        public ShowFeatureInfoParams(string videoUrl, bool closable, CancellationToken cancellationToken, IViewContext viewContext)
        {
            VideoUrl = videoUrl;
            Closable = closable;
            CancellationToken = cancellationToken;
            ViewContext = viewContext;
        }

        /// <summary>The video at an address, with a second flag that 114's and 123's tutorial videos pass as true.</summary>
        public ShowFeatureInfoParams(string videoUrl, bool closable, bool autoClose, CancellationToken cancellationToken, IViewContext viewContext)
            : this(videoUrl, closable, cancellationToken, viewContext)
        {
            AutoClose = autoClose;
        }

        /// <summary>The video held by a dynamic asset's item (its address is the asset's).</summary>
        public ShowFeatureInfoParams(FeatureAssetInfo assetInfo, bool closable, CancellationToken cancellationToken, IViewContext viewContext)
            : this((string)null, closable, cancellationToken, viewContext)
        {
            AssetInfo = assetInfo;
        }

        public string VideoUrl { get; }

        public FeatureAssetInfo AssetInfo { get; }

        public bool Closable { get; }

        public bool AutoClose { get; }

        public CancellationToken CancellationToken { get; }

        public IViewContext ViewContext { get; }
    }
}
