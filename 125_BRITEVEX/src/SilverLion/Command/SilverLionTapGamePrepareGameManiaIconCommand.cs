/*
 * Builds a container node with the given bounds that holds a web image node, and points that image
 * at the icon URL of the game named by the SKU's machine id.
 */
#region using directives

using System.Runtime.CompilerServices;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Network;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Games.API.Games;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using WebImageNode = SF.Common.UI.Controls.V3.WebImageNode;

#endregion

namespace BRITEVEX.SilverLion.Command
{
    public class SilverLionTapGamePrepareGameManiaIconCommand
    {
        private readonly IGamesProvider _gamesProvider;
        private readonly WebImageLoader _webImageLoader;
        private readonly Game _game;

        public SilverLionTapGamePrepareGameManiaIconCommand(IGamesProvider gamesProvider,
            WebImageLoader webImageLoader,
            Game game)
        {
            _gamesProvider = gamesProvider;
            _webImageLoader = webImageLoader;
            _game = game;
        }

        public ContainerNode Execute(SkuModel skuModel, Rectangle holderBounds)
        {
            var gameId = skuModel.GetData<SkuDataGameManiaModel>().MachineId;
            
            // The image node gets the shared game and web image loader. The holder is created from
            // the image node's Game and sized through BoundingRect; no bounds are set on the image
            // itself.
            var webImageNode = new WebImageNode(_game, _webImageLoader);

            var holder = new ContainerNode(webImageNode.Game)
            {
                BoundingRect = holderBounds
            };
            
            holder.AddChild(webImageNode);

            // A machine id missing from the repository leaves the holder without an icon.
            var gameInfo = _gamesProvider.GamesRepository.GetById(gameId);
            
            if (gameInfo != null)
            {
                // The node receives its URL only here, after it has already been added as a child
                // of the holder.
                webImageNode.Url = gameInfo.GameIconUrl;
            }

            return holder;
        }
    }
}
