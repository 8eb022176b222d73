/*
 * Constant skin data: hero 7 is fetched and played, scene 1 picked, puzzle game assets loaded.
 */
using BRITEVEX.Widgets.API;

namespace BRITEVEX.PuzzleCardGame.HeroWidget.WidgetSkin.Skin
{
    public class ShinySlotoCityHeroWidgetSkin : IHeroWidgetSkin
    {
        public int SceneIndex => 1;
        public string AssetKey => HeroWidgetRemoteAssets.PuzzleGameWidgetTag;
        public int HeroId => 7;
        public WidgetType WidgetType => WidgetType.SlotoCityShiny;
    }
}
