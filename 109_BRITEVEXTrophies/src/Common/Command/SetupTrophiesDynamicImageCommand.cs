/*
 * Creates a web image node for a URL and passes it to a caller-supplied action, which decides
 * where the node goes.
 */
using System;
using Linq.Extras;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Network;
using SF.Common.UI.Controls.V3;

namespace BRITEVEX.Trophies.Common.Command
{
    public class SetupTrophiesDynamicImageCommand : ISetupTrophiesDynamicImageCommand
    {
        private readonly Game _game;
        private readonly IWebImageLoader _webImageLoader;
        
        public SetupTrophiesDynamicImageCommand(
            Game game,
            IWebImageLoader webImageLoader)
        {
            _game = game;
            _webImageLoader = webImageLoader;
        }

        public void Setup(string imageUrl, Action<AbstractNode> setImageAction)
        {
            // Nothing is created when the URL is the empty string or no action is given.
            if (imageUrl == string.Empty || setImageAction == null) return;
            
            var imageNode = new WebImageNode(_game, _webImageLoader, true);
            imageNode.Url = imageUrl;
            setImageAction.Invoke(imageNode);
        }
    }
}
