/*
 * Registers the feature info popup for the "shiny_collection" skin id. A single Autofac
 * registration builds ShinyChallengeFeatureInfoView through CreateView and exposes that one
 * instance as the feature info view, paginator view and content view within the scope passed in.
 */
using Autofac;
using Monosyne.Content;
using SF.Common.UI;
using BRITEVEX.FeatureInfo.API;
using BRITEVEX.FeatureInfo.FeatureInfoMain.SkinBuilder;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.Skins;
using System;

namespace BRITEVEX.ShinyChallenge.FeatureInfo
{
    public class ShinyChallengeFeatureInfoSkinBuilder : IFeatureInfoSkinBuilder
    {
        public string SkinId => "shiny_collection";

        public void Register(ContainerBuilder builder, Type scope)
        {
            builder.Register(c => c.CreateView<ShinyChallengeFeatureInfoView>()).As<IFeatureInfoView>().As<IPaginatorView>().As<IFeatureInfoContentView>().InScopeOf(scope);
        }
    }
}
