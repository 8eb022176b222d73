/*
 * Registers the trophies skin builder with Autofac so it can be resolved as an
 * IFeatureInfoSkinBuilder.
 */
using Autofac;
using BRITEVEX.FeatureInfo.FeatureInfoMain.SkinBuilder;
using BRITEVEX.Trophies.FeatureInfo.Builder;

namespace BRITEVEX.Trophies.FeatureInfo.Bootstrapper
{
    public static class FeatureInfoConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<TrophiesFeatureInfoSkinBuilder>()
                .As<IFeatureInfoSkinBuilder>();
        }
    }
}
