/*
 * Hands every injected IHeroWidgetSkinBuilder to the skin provider base and supplies a
 * DummyHeroSkinBuilder as the default, creating a new one on each property read.
 */
using System.Collections.Generic;
using BRITEVEX.Viper.Extensions.Skins;
using BRITEVEX.PuzzleCardGame.HeroWidget.Skin.SkinBuilder;

namespace BRITEVEX.PuzzleCardGame.HeroWidget.WidgetSkin.SkinProvider
{
    public class HeroWidgetSkinBuilderProvider : SkinBuilderProviderBase, IHeroWidgetSkinBuilderProvider
    {
        protected override ISkinBuilder DefaultSkinBuilder => new DummyHeroSkinBuilder();

        public HeroWidgetSkinBuilderProvider(IEnumerable<IHeroWidgetSkinBuilder> featureInfoSkins) : base(featureInfoSkins)
        {
        }
    }
}
