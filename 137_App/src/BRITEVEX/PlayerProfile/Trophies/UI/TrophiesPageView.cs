using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.PlayerProfile.Trophies.UI
{
    /// <summary>
    /// The trophies page of the player profile: the container its rows' scroll is built in (scrollContainer) and the
    /// scroll bar (scrollBar).
    /// </summary>
    [SceneResource("PlayersProfile/Popup/Trophies/sceneTrophiesPage.object")]
    public class TrophiesPageView : UIControlV3
    {
        public ContainerNode _scrollContainer;
        public SpriteScrollBarNode _scrollBar;

        public TrophiesPageView(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }

        public ContainerNode Container => _scrollContainer;

        public AbstractScrollBarNode ScrollBar => _scrollBar;

        protected override void InitializeComponents()
        {
            _scrollContainer = _sceneObject.FindById<ContainerNode>("scrollContainer");
            _scrollBar = _sceneObject.FindById<SpriteScrollBarNode>("scrollBar");
            base.InitializeComponents();
        }
    }
}
