/*
 * Registers the milestone reward popup, its presenters, the view model builder, the interactor and
 * the asset services with Autofac. The concrete popup type is registered in ConfigureModule. The
 * popup instance that presenters receive through its interface is built by CreateView in
 * ConfigureBuilder.
 */
using Autofac;
using SF.Common.View.Sprite;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.XHunt.Common.Storage;
using BRITEVEX.XHunt.RewardNotification.MilestoneReward.Builder;
using BRITEVEX.XHunt.RewardNotification.MilestoneReward.Presenter;
using BRITEVEX.XHunt.RewardNotification.MilestoneReward.View;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.XHunt.RewardNotification.MilestoneReward.Bootstrap
{
    public static class XHuntMilestoneRewardConfiguration
    {
        public static void ConfigureModule(ContainerBuilder builder)
        {
            // ExternallyOwned keeps Autofac from disposing the popup instances it resolves, so
            // their lifetime is left to the code that shows them.
            builder.RegisterType<XHuntMilestoneRewardPopup>().ExternallyOwned();
        }

        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<XHuntMilestonePopupPresenter>();
            builder.RegisterType<XHuntMilestoneRewardPresenter>();
            builder.RegisterType<XHuntMilestoneRewardViewModelBuilder>()
                .As<IXHuntMilestoneRewardViewModelBuilder>();

            builder.RegisterType<XHuntMilestonePopupInteractor>().As<IXHuntMilestonePopupInteractor>();
            builder.RegisterType<XHuntMilestoneLoadingPresenter>();
            // The popup interface is bound to a view made by CreateView and tied to the scope of
            // the popup presenter through InScopeOf.
            builder
                .Register(c => c.CreateView<XHuntMilestoneRewardPopup>())
                .As<IXHuntMilestoneRewardPopup>()
                .InScopeOf(typeof(XHuntMilestonePopupPresenter));

            builder.RegisterType<SpriteFrameSheetFactory>().As<ISpriteFrameSheetFactory>();
            
            // SingleInstance gives one shared storage object behind both the read-only and the
            // mutable asset storage interfaces.
            builder.RegisterType<XHuntDynamicAssetStorage>().As<IXHuntAssetsStorage>()
                .As<IXHuntAssetsStorageMutable>().SingleInstance();
        }
    }
}
