// Stand-in for the framework's web image node (SF.Common.UI.Controls.V3): a node showing the picture at its Url,
// loaded with the given loader.
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Network;

namespace SF.Common.UI.Controls.V3
{
    public class WebImageNode : AbstractNode
    {
        public WebImageNode(Game game, IWebImageLoader loader) : base(game)
        {
            Loader = loader;
        }

        public IWebImageLoader Loader { get; }

        public string Url { get; set; }
    }
}
