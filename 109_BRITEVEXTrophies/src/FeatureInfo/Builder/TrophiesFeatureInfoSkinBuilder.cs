/*
 * Supplies the skin with id "trophies". Register adds a single factory that creates a
 * TrophiesFeatureInfoView, exposed under all four feature info view interfaces. Its lifetime is
 * tied to the given scope type.
 */
using Autofac;
using BRITEVEX.FeatureInfo.API;
using BRITEVEX.FeatureInfo.FeatureInfoMain.SkinBuilder;
using BRITEVEX.Trophies.FeatureInfo.View;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.Skins;
using System;

namespace BRITEVEX.Trophies.FeatureInfo.Builder
{
    public class TrophiesFeatureInfoSkinBuilder : IFeatureInfoSkinBuilder
    {
        public string SkinId => "trophies";

        public void Register(ContainerBuilder builder, Type scope)
        {
            // One registration serves all four interfaces, so they are resolved through the same
            // factory and lifetime, not four separate registrations.
            builder.Register(c => c.CreateView<TrophiesFeatureInfoView>()).As<IFeatureInfoView>()
                .As<IPaginatorView>()
                .As<IFeatureInfoContentView>()
                .As<IFeatureInfoVideoContentView>()
                .InScopeOf(scope);
        }
    }
}
