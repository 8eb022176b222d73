    /*
     * Registers the default skin of the feature-info popup with an Autofac container: a single
     * registration builds FeatureInfoView through CreateView and exposes it as four view
     * interfaces, bound to the scope type passed in.
     */
    using System;
    using Autofac;
    using BRITEVEX.FeatureInfo.API;
    using BRITEVEX.FeatureInfo.FeatureInfoMain.View;
    using BRITEVEX.Viper.Extensions;
    using BRITEVEX.Viper.Extensions.Skins;
    using static BRITEVEX.Viper.Extensions.AutofacExtensions;

    namespace BRITEVEX.FeatureInfo.FeatureInfoMain.SkinBuilder
    {
        public class DefaultSkinBuilder : IFeatureInfoSkinBuilder
        {
            public string SkinId => "Default";

            public void Register(ContainerBuilder builder, Type scope)
            {
                builder.Register(c => c.CreateView<FeatureInfoView>())
                    .As<IFeatureInfoView>()
                    .As<IPaginatorView>()
                    .As<IFeatureInfoContentView>()
                    .As<IFeatureInfoVideoContentView>()
                    .InScopeOf(scope);
            }
        }
    }
