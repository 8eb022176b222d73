// Stand-in for the framework's feature info video request ("FeatureInfo"/"ShowFeatureInfoVideo",
// BRITEVEX.EventBusExtensions.Events.FeatureInfo.ShowFeatureInfoParams): the video to play and where.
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

        public string VideoUrl { get; }

        public bool Closable { get; }

        public CancellationToken CancellationToken { get; }

        public IViewContext ViewContext { get; }
    }
}
