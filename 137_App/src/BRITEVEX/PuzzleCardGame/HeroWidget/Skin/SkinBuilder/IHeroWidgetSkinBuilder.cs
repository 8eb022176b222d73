using BRITEVEX.Viper.Extensions.Skins;

namespace BRITEVEX.PuzzleCardGame.HeroWidget.Skin.SkinBuilder
{
    /// <summary>
    /// Registers the look of a hero widget of one widget type (its skin id).
    /// </summary>
    public interface IHeroWidgetSkinBuilder : ISkinBuilder
    {
    }
}
