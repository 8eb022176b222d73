/*
 * Set cards view for the worldwide album skin. It adds nothing to the base class and loads the
 * same set container scene as the shiny view; only its type differs.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.CardsView
{
    /// <summary>The set's cards in the worldwide album skin.</summary>
    [SceneResource("SlotoCardsVer2/Album/SetContainer/sceneSCSetContainer.object")]
    public class WorldwideAlbumSetCardsView : AlbumSetCardsView
    {
        public WorldwideAlbumSetCardsView(ContainerNode rootNode, IHierarchicContentManager contentManager, IUIFactory uiFactory)
            : base(rootNode, contentManager, uiFactory)
        {
        }
    }
}
