// Stand-in for the lobby's game icon node (BRITEVEX.Games.API.View): a blank placeholder icon ("gameIcon") with its
// button ("btn_icon"); a tap on the button is a click on the game the icon shows (its view model's Clicked).
using BRITEVEX.Games.API.GameIcon;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Games.API.View
{
    public class GameIconNode : IGameIconNode, IGameIconView
    {
        private GameIconViewModel _model;

        public GameIconNode(Game game)
        {
            ViewContainer = new ContainerNode(game) { Id = "gameIcon", IsPlaceholder = true };
            ViewContainer.FindById<ButtonNode>("btn_icon").Clicked += () => _model?.OnClicked();
        }

        public ContainerNode ViewContainer { get; }

        public IGameIconView View => this;

        /// <summary>The icon's node (its container).</summary>
        public AbstractNode GetIconNode() => ViewContainer;

        public void SetData(GameIconViewModel model)
        {
            _model = model;
        }
    }
}
