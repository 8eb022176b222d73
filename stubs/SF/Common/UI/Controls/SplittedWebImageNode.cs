// Stand-in for the framework's split web image node (SF.Common.UI.Controls.SplittedWebImageNode): a picture from its URL,
// which the engine draws in parts one after another in the given direction (no picture is decoded or drawn here: the
// node holds the loaded file as its image, in the size given).
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Network;
using SF.Common.View.Customization;

namespace SF.Common.UI.Controls
{
    public class SplittedWebImageNode : ContainerNode
    {
        private readonly WebImageLoader _loader;

        public SplittedWebImageNode(SplitDirection direction, Game game, WebImageLoader loader) : base(game)
        {
            Direction = direction;
            _loader = loader;
        }

        public SplitDirection Direction { get; }

        /// <summary>How long a picture's download may take (the stand-in's loader keeps its own).</summary>
        public System.TimeSpan HttpTimeOut { get; private set; }

        public void SetHttpTimeOut(System.TimeSpan timeOut) => HttpTimeOut = timeOut;

        /// <summary>Loads the picture at the URL into the node, sized as given; false when it could not be had or the
        /// token was cancelled.</summary>
        public async Task<bool> LoadImage(string url, Size size, CancellationToken token)
        {
            var picture = await _loader.Load(url, token);
            if (picture == null || token.IsCancellationRequested)
                return false;
            BoundingRect = new Rectangle(0, 0, size.Width, size.Height);
            picture.AddCustomImage(this);
            return true;
        }
    }
}
