using BRITEVEX.Viper.Extensions.Skins;

namespace BRITEVEX.PuzzleCardGame.HeroWidget.WidgetSkin.SkinProvider
{
    /// <summary>
    /// Gives the hero widget skin builder of a widget type (the default one for a type without its own).
    /// </summary>
    public interface IHeroWidgetSkinBuilderProvider
    {
        ISkinBuilder GetSkinBuilder(string skinId);
    }
}
