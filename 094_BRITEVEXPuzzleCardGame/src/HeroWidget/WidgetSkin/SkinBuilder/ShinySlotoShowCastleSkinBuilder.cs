/*
 * Implements the builder interface from the HeroWidget.Skin.SkinBuilder namespace, so the provider
 * receives it with the other builders; it registers the castle skin class as IHeroWidgetSkin in
 * the given scope under its WidgetType name.
 */
using System;
using Autofac;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.PuzzleCardGame.HeroWidget.WidgetSkin.Skin;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.PuzzleCardGame.HeroWidget.WidgetSkin.SkinBuilder
{
    public class ShinySlotoShowCastleSkinBuilder : HeroWidget.Skin.SkinBuilder.IHeroWidgetSkinBuilder
    {
        public string SkinId => WidgetType.SlotoShowCastleShiny.ToString();

        public void Register(ContainerBuilder builder, Type scope)
        {
            builder.RegisterType<ShinySlotoShowCastleWidgetSkin>().As<IHeroWidgetSkin>().InScopeOf(scope);
        }
    }
}
