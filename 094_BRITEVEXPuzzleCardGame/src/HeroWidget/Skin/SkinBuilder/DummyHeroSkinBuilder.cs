/*
 * Registers DummyHeroWidgetSkin as IHeroWidgetSkin in the given scope; its SkinId is the Dummy
 * member's name, and the skin builder provider creates it as the default builder.
 */
using System;
using Autofac;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.PuzzleCardGame.HeroWidget.WidgetSkin.Skin;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.PuzzleCardGame.HeroWidget.Skin.SkinBuilder
{
    public class DummyHeroSkinBuilder : IHeroWidgetSkinBuilder
    {
        public string SkinId => WidgetType.Dummy.ToString();

        public void Register(ContainerBuilder builder, Type scope)
        {
            builder.RegisterType<DummyHeroWidgetSkin>().As<IHeroWidgetSkin>().InScopeOf(scope);
        }
    }
}
