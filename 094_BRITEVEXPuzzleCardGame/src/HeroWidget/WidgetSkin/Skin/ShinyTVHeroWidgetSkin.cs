/*
 * Constant skin data: hero 8 is fetched and played, scene 1 picked, puzzle game assets loaded.
 */
using BRITEVEX.Widgets.API;

namespace BRITEVEX.PuzzleCardGame.HeroWidget.WidgetSkin.Skin
{
    public class ShinyTVHeroWidgetSkin : IHeroWidgetSkin
    {
        public int SceneIndex => 1;
        public string AssetKey => HeroWidgetRemoteAssets.PuzzleGameWidgetTag;
        public int HeroId => 8;
        public WidgetType WidgetType => WidgetType.TvShiny;
    }
}
