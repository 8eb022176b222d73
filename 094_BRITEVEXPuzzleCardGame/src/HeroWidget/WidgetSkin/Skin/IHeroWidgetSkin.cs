/*
 * Describes a widget skin by scene index, asset key, hero id and widget type, all read-only.
 */
using BRITEVEX.Widgets.API;

namespace BRITEVEX.PuzzleCardGame.HeroWidget.WidgetSkin.Skin
{
    public interface IHeroWidgetSkin
    {
        int SceneIndex { get; }
        string AssetKey { get; }
        int HeroId { get; }
        WidgetType WidgetType { get; }
    }
}
