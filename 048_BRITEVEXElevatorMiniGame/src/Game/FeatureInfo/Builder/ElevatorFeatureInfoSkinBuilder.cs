/*
 * Provides the feature-info skin identified by the elevator mini-game's feature-info id. Register
 * maps one view factory to the four feature-info view interfaces within the given scope.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.FeatureInfo.Builder
{
    using System;
    using Autofac;
    using Monosyne;
    using BRITEVEX.ElevatorMiniGame.Game.FeatureInfo.View;
    using BRITEVEX.ElevatorMiniGame.Game.FeatureInfo.Router;
    using BRITEVEX.FeatureInfo.FeatureInfoMain.SkinBuilder;
    using BRITEVEX.Viper.Extensions;
    using BRITEVEX.Viper.Extensions.Skins;

    public class ElevatorFeatureInfoSkinBuilder : IFeatureInfoSkinBuilder, ISkinBuilder
    {
        /// <summary>
        /// This id must match the one the router passes in FeatureInfoContext, so that the
        /// feature-info module picks this skin.
        /// </summary>
        public string SkinId => ElevatorMiniGameFeatureInfo.FeatureInfoId;

        public void Register(ContainerBuilder builder, Type scope)
        {
            // The single factory registration answers for all four interfaces, so resolving any of
            // them within the scope goes through CreateView for the same view type.
            builder.Register(c => c.CreateView<ElevatorFeatureInfoView>())
                .As<BRITEVEX.FeatureInfo.API.IFeatureInfoView>()
                .As<BRITEVEX.FeatureInfo.API.IPaginatorView>()
                .As<BRITEVEX.FeatureInfo.API.IFeatureInfoContentView>()
                .As<BRITEVEX.FeatureInfo.API.IFeatureInfoVideoContentView>()
                .InScopeOf(scope);
        }
    }
}
