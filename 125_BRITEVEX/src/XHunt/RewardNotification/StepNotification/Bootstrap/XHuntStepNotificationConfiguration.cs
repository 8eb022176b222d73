/*
 * Registers the step notification feature in Autofac: a module-level view type plus the
 * interactors, the presenters and the view used by the notification presenter. The loading
 * interactor writes its view data into the storage and the display interactor reads it back. Both
 * reach that one storage object because it is registered as a single instance.
 */
using Autofac;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.XHunt.RewardNotification.StepNotification.Interactor;
using BRITEVEX.XHunt.RewardNotification.StepNotification.View;
using BRITEVEX.XHunt.RewardNotification.StepNotification.Storage;
using BRITEVEX.XHunt.RewardNotification.StepNotification.Presenter;

namespace BRITEVEX.XHunt.RewardNotification.StepNotification.Bootstrap
{
    public class XHuntStepNotificationConfiguration
    {
        /// <summary>
        /// Module-level setup registers only the view type, while ConfigureBuilder registers
        /// everything else.
        /// </summary>
        public static void ConfigureModule(ContainerBuilder builder)
        {
            RegisterViews(builder);
        }
        
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<XHuntNotificationLoadingInteractor>()
                .As<IXHuntNotificationLoadingInteractor>();
            
            builder.RegisterType<XHuntNotificationInteractor>()
                .As<IXHuntNotificationInteractor>();
            
            // SingleInstance is what lets data stored by the loading interactor be read later by
            // the display interactor, since each gets the same storage object.
            builder.RegisterType<XHuntStepNotificationsStorage>()
                .As<IXHuntStepNotificationsStorage>()
                .SingleInstance();
            
            builder.RegisterType<XHuntNotificationRootPresenter>();
            builder.RegisterType<XHuntNotificationLoadingPresenter>();
            builder.RegisterType<XHuntNotificationPresenter>();

            // The view is built through CreateView rather than plain constructor resolution, and
            // InScopeOf ties its lifetime to the XHuntNotificationPresenter scope.
            builder.Register(c =>
                {
                    var view = c.CreateView<XHuntStepPassedNotificationView>();
                    return view;
                }).As<IXHuntStepPassedNotificationView>()
                .InScopeOf(typeof(XHuntNotificationPresenter));
        }

        private static void RegisterViews(ContainerBuilder builder)
        {
            builder.RegisterType<XHuntStepPassedNotificationView>();
        }
    }
}
