/*
 * Downloads an image from a URL into a scene node and returns the node only if loading reports
 * success; otherwise it returns null.
 */
using System.Threading.Tasks;
using Linq.Extras;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Network;
using SF.Common.UI.Controls.V3;

namespace BRITEVEX.WhammyMinigame.Game.Loading.Command
{
    public class WhammyMinigameLoadImageCommand : IWhammyMinigameLoadImageCommand
    {
        private readonly Monosyne.Game _game;
        private readonly IWebImageLoader _webImageLoader;

        public WhammyMinigameLoadImageCommand(Monosyne.Game game, IWebImageLoader webImageLoader)
        {
            _game = game;
            _webImageLoader = webImageLoader;
        }

        public async Task<AbstractNode> Execute(string url)
        {
            // A null or empty URL returns null without creating a node.
            if(url.IsNullOrEmpty()) return null;
            var downloadTask = new TaskCompletionSource<bool>();
            var image = new WebImageNode(_game, _webImageLoader, true);
            // The handler is attached before Url is set so an immediate load is not missed.
            // TrySetResult keeps only the first result if Loaded fires again.
            image.Loaded += result => downloadTask.TrySetResult(result);
            image.Url = url;
            return await downloadTask.Task ? image : null;
        }
    }
}
