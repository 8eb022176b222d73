/*
 * Wraps a web image node that downloads a cover picture from a URL. InitCoverImage returns the
 * download's success flag, Node exposes the node for the scene, and Dispose releases it.
 */
using System.Threading.Tasks;
using Monosyne.Components;
using Monosyne.Scene.V3;
using SF.Common.Network;
using SF.Common.UI.Controls.V3;
using SF.Common.Utils;

namespace BRITEVEX.MachinePlaylists.Model.CoverImage
{
    public class MachinePlaylistCoverImageItem : IMachinePlaylistCoverImageItem
    {
        private readonly WebImageNode _webImageNode;

        public MachinePlaylistCoverImageItem(Monosyne.Game game, WebImageLoader loader)
        {
            _webImageNode = new WebImageNode(game, loader, true);
        }

        public AbstractNode Node => _webImageNode;

        public Task<bool> InitCoverImage(string? url)
        {
            return _webImageNode.LoadImageAsync(url);
        }

        public void Dispose()
        {
            ((GameComponent)_webImageNode).Dispose();
        }
    }
}
