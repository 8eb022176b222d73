/*
 * Skin enumeration with explicit values 0 and 1, and a provider that resolves a widget view from a
 * hero id and a scene index.
 */
using BRITEVEX.PuzzleCardGame.HeroWidget.View;

namespace BRITEVEX.PuzzleCardGame.HeroWidget.Presenter
{
    public enum HeroWidgetViewSkins
    {
        EvteriaShow = 0,
        Default = 1,
    }
    
    public interface IHeroWidgetViewProvider
    {
        IHeroWidgetView GetWidgetView(int heroId, int sceneIndex);
    }
}
