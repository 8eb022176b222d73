/*
 * Implements the builder interface from the HeroWidget.Skin.SkinBuilder namespace, so it is
 * injected alongside the others; it registers its matching skin class as IHeroWidgetSkin in the
 * given scope under its WidgetType name.
 */
using System;
using Autofac;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.PuzzleCardGame.HeroWidget.WidgetSkin.Skin;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.PuzzleCardGame.HeroWidget.WidgetSkin.SkinBuilder
{
    public class ShinySlotoShowSkinBuilder : HeroWidget.Skin.SkinBuilder.IHeroWidgetSkinBuilder
    {
        public string SkinId => WidgetType.SlotoShowShiny.ToString();

        public void Register(ContainerBuilder builder, Type scope)
        {
            builder.RegisterType<ShinySlotoShowWidgetSkin>().As<IHeroWidgetSkin>().InScopeOf(scope);
        }
    }
}
