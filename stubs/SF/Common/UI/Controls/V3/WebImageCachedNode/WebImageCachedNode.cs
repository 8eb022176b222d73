// Stand-in for the framework's cached web image (SF.Common.UI.Controls.V3.WebImageCachedNode): a node that shows a
// picture loaded from a URL through the web image loader; it keeps the URL it was last asked to show (nothing is
// downloaded or drawn here).
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Network;

namespace SF.Common.UI.Controls.V3.WebImageCachedNode
{
    public class WebImageCachedNode : ContainerNode
    {
        private readonly IWebImageLoader _imageLoader;

        public WebImageCachedNode(Game game, IWebImageLoader imageLoader, bool keepAspectRatio) : base(game)
        {
            _imageLoader = imageLoader;
            KeepAspectRatio = keepAspectRatio;
        }

        public bool KeepAspectRatio { get; }

        /// <summary>The URL of the picture shown.</summary>
        public string Url { get; private set; }

        public void LoadAsync(string url, string requester)
        {
            Url = url;
        }
    }
}
