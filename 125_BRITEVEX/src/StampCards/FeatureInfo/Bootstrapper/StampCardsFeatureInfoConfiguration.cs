/*
 * Registers the stamp cards feature info types with an Autofac container builder. The popup view,
 * the page dot view and the dot factory are registered as their own types. The show command is
 * registered under its interface, and the skin builder under the feature info skin builder
 * interface.
 */
using Autofac;
using BRITEVEX.StampCards.FeatureInfo.Builder;
using BRITEVEX.StampCards.FeatureInfo.Command;
using BRITEVEX.StampCards.FeatureInfo.Factory;
using BRITEVEX.StampCards.FeatureInfo.View;

namespace BRITEVEX.StampCards.FeatureInfo.Bootstrapper
{
    public static class StampCardsFeatureInfoConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<StampCardsFeatureInfoView>();
            builder.RegisterType<StampCardFeatureInfoPageDotView>();
            builder.RegisterType<StampCardFeatureInfoPageDotFactory>();
            builder.RegisterType<StampCardsShowFeatureInfoCommand>().As<IStampCardsShowFeatureInfoCommand>();
            builder.RegisterType<StampCardsFeatureInfoSkinBuilder>().As<BRITEVEX.FeatureInfo.FeatureInfoMain.SkinBuilder.IFeatureInfoSkinBuilder>();
        }
    }
}
