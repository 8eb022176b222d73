/*
 * Constant skin data: hero 10, scene index 0, and the second asset tag loaded first.
 */
using BRITEVEX.Widgets.API;

namespace BRITEVEX.PuzzleCardGame.HeroWidget.WidgetSkin.Skin
{
    public class ShinySlotoShowWidgetSkin : IHeroWidgetSkin
    {
        public int SceneIndex => 0;
        public string AssetKey => HeroWidgetRemoteAssets.SlotoShowWidgetTag;
        public int HeroId => 10;
        public WidgetType WidgetType => WidgetType.SlotoShowShiny;
    }
}
