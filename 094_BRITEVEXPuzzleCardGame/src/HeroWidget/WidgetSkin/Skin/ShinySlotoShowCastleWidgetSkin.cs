/*
 * Constant skin data: hero 12, scene index 0, and the second asset tag loaded before the widget
 * starts.
 */
using BRITEVEX.Widgets.API;

namespace BRITEVEX.PuzzleCardGame.HeroWidget.WidgetSkin.Skin
{
    public class ShinySlotoShowCastleWidgetSkin : IHeroWidgetSkin
    {
        public int SceneIndex => 0;
        public string AssetKey => HeroWidgetRemoteAssets.SlotoShowWidgetTag;
        public int HeroId => 12;
        public WidgetType WidgetType => WidgetType.SlotoShowCastleShiny;
    }
}
