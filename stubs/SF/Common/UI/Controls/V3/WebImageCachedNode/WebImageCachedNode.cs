// Stand-in for the framework's cached web image (SF.Common.UI.Controls.V3.WebImageCachedNode): a web image node whose
// pictures the loader may keep; it keeps the URL it was last asked to show.
using Monosyne;
using SF.Common.Network;

namespace SF.Common.UI.Controls.V3.WebImageCachedNode
{
    public class WebImageCachedNode : WebImageNode
    {
        public WebImageCachedNode(Game game, IWebImageLoader imageLoader, bool keepAspectRatio) : base(game, imageLoader, keepAspectRatio)
        {
            KeepAspectRatio = keepAspectRatio;
        }

        public bool KeepAspectRatio { get; }

        /// <summary>Shows the picture at the URL (the requester names who asked).</summary>
        public void LoadAsync(string url, string requester)
        {
            Url = url;
        }
    }
}
