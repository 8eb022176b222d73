/*
 * Places a machine icon in a trophies view, either as a web image loaded from the model's URL or
 * as a static game icon built from its game model. Which path runs depends on the constructor that
 * built the icon model.
 */
using Linq.Extras;
using Monosyne;
using SF.Common.Network;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Games.API.GameIcon;
using BRITEVEX.Games.API.View;
using BRITEVEX.Trophies.Common.Model;
using BRITEVEX.Trophies.Common.View;

namespace BRITEVEX.Trophies.Common.Command
{
    public class SetupTrophiesDynamicIconCommand : ISetupTrophiesDynamicIconCommand
    {
        private readonly Game _game;
        private readonly IWebImageLoader _webImageLoader;
        private readonly IGameIconFactory _iconFactory;
        private readonly IGameIconViewModelBuilder _iconViewModelBuilder;

        public SetupTrophiesDynamicIconCommand(
            Game game,
            IWebImageLoader webImageLoader,
            IGameIconFactory iconFactory,
            IGameIconViewModelBuilder iconViewModelBuilder)
        {
            _game = game;
            _webImageLoader = webImageLoader;
            _iconFactory = iconFactory;
            _iconViewModelBuilder = iconViewModelBuilder;
        }

        public void Setup(TrophiesMachineIconModel machineIconModel, ITrophiesMachineIconView view)
        {
            // Dynamic models carry only a URL, and a null or empty URL leaves the view with no
            // icon.
            if (machineIconModel.IsDynamic)
            {
                var imageUrl = machineIconModel.Url;
                if (imageUrl.IsNullOrEmpty()) return;

                var imageNode = new WebImageNode(_game, _webImageLoader, true);
                imageNode.Url = imageUrl;
                view.SetDynamicIcon(imageNode);

                return;
            }

            // Static path: the game model becomes an icon view model, and the icon factory turns
            // that into a node.
            var gameModel = machineIconModel.GameModel;
            var iconModel = _iconViewModelBuilder.Build(gameModel);
            var iconNode = _iconFactory.CreateIcon(iconModel);
            view.SetStaticIcon(iconNode);
        }
    }
}
