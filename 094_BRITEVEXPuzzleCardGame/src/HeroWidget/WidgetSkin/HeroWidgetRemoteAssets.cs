/*
 * Remote asset tags that skins return as AssetKey for the asset loader.
 */
namespace BRITEVEX.PuzzleCardGame.HeroWidget.WidgetSkin
{
    public class HeroWidgetRemoteAssets
    {
        public const string PuzzleGameWidgetTag = "puzzlegame_widget";
        public const string SlotoShowWidgetTag = "slotoshow_widget";
    }
}
