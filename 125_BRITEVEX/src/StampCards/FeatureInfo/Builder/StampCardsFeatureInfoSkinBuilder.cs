/*
 * Supplies the feature info skin with id "stampCards". Register binds one CreateView factory for
 * the stamp cards popup view to four feature info view interfaces, within the given scope type.
 */
using System;
using Autofac;
using Autofac.Builder;
using SF.Common.View;
using BRITEVEX.FeatureInfo.API;
using BRITEVEX.FeatureInfo.FeatureInfoMain.SkinBuilder;
using BRITEVEX.StampCards.FeatureInfo.View;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.Skins;

namespace BRITEVEX.StampCards.FeatureInfo.Builder
{
    public class StampCardsFeatureInfoSkinBuilder : IFeatureInfoSkinBuilder
    {
        public string SkinId => StampCardsFeatureInfoConstants.SkinId;

        /// <summary>
        /// One registration serves all four interfaces, and the view is built through CreateView
        /// rather than by plain type registration.
        /// </summary>
        public void Register(ContainerBuilder builder, Type scope)
        {
            builder
                .Register(c => c.CreateView<StampCardsFeatureInfoView>())
                .As<IFeatureInfoView>()
                .As<IPaginatorView>()
                .As<IFeatureInfoProgressPaginatorView>()
                .As<IFeatureInfoContentView>()
                .InScopeOf(scope);
        }
    }
}
