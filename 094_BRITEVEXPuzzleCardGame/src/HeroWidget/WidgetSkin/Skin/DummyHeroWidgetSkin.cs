/*
 * Default skin: hero id -1 goes through the feature check and game lookup like any other id.
 */
using BRITEVEX.Widgets.API;

namespace BRITEVEX.PuzzleCardGame.HeroWidget.WidgetSkin.Skin
{
    public class DummyHeroWidgetSkin : IHeroWidgetSkin
    {
        public int SceneIndex => 1;
        public string AssetKey => HeroWidgetRemoteAssets.PuzzleGameWidgetTag;
        public int HeroId => -1;
        public WidgetType WidgetType => WidgetType.Dummy;
    }
}
