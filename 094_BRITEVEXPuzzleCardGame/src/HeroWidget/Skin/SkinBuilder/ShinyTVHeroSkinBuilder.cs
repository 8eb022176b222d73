/*
 * Binds ShinyTVHeroWidgetSkin to IHeroWidgetSkin in the given scope; SkinId is the string name of
 * the TvShiny WidgetType member.
 */
using System;
using Autofac;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.PuzzleCardGame.HeroWidget.WidgetSkin.Skin;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.PuzzleCardGame.HeroWidget.Skin.SkinBuilder
{
    public class ShinyTVHeroSkinBuilder : IHeroWidgetSkinBuilder
    {
        public string SkinId => WidgetType.TvShiny.ToString();

        public void Register(ContainerBuilder builder, Type scope)
        {
            builder.RegisterType<ShinyTVHeroWidgetSkin>().As<IHeroWidgetSkin>().InScopeOf(scope);
        }
    }
}
