/*
 * Holds the Autofac registrations for the widget in two layers. ConfigureModule adds the builder
 * and the view type to the parent container. ConfigureBuilder fills each widget's own container
 * with the given view context, the interactors, presenters, timer, view, asset, storage and
 * notification services, and error handling. A registration marked SingleInstance gives one shared
 * object to every consumer resolved from that container.
 */
using Autofac;
using SF.Common.UI;
using SF.Common.View.Sprite;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.Messaging;
using BRITEVEX.Viper.Extensions.Timer.Presenter;
using BRITEVEX.Viper.Extensions.Timer.View;
using BRITEVEX.XHunt.Common.Interactor;
using BRITEVEX.XHunt.Common.Presenter;
using BRITEVEX.XHunt.Common.Service;
using BRITEVEX.XHunt.Common.Storage;
using BRITEVEX.XHunt.Widget.Interactor;
using BRITEVEX.XHunt.Widget.Storage;
using BRITEVEX.XHunt.Widget.View;
using XHuntProgressService = BRITEVEX.XHunt.Common.Service.XHuntProgressService;
using IXHuntProgressService = BRITEVEX.XHunt.Common.Service.IXHuntProgressService;
using IXHuntProgressStorage = BRITEVEX.XHunt.RewardNotification.Common.Storage.IXHuntProgressStorage;
using IXHuntNotificationsStorage = BRITEVEX.XHunt.RewardNotification.Common.Storage.IXHuntNotificationsStorage;
using XHuntProgressStorage = BRITEVEX.XHunt.RewardNotification.Common.Storage.XHuntProgressStorage;
using XHuntNotificationsStorage = BRITEVEX.XHunt.RewardNotification.Common.Storage.XHuntNotificationsStorage;

namespace BRITEVEX.XHunt.Widget.Bootstrap
{
  public class XHuntWidgetConfiguration
  {
    public static void ConfigureModule(ContainerBuilder builder)
    {
      builder.RegisterType<XHuntWidgetBuilder>().As<IXHuntWidgetBuilder>();
      
      // ExternallyOwned keeps Autofac from disposing the views it creates; disposal is left to the
      // view's owner.
      builder.RegisterType<XHuntWidgetView>().ExternallyOwned();
    }
    
    public static void ConfigureBuilder(ContainerBuilder builder, IViewContext viewContext)
    {
      // The caller supplies the context, and it is marked ExternallyOwned, so disposing the
      // widget's scope does not dispose it.
      builder.RegisterInstance(viewContext).As<IViewContext>().ExternallyOwned();

      builder.RegisterType<XHuntWidgetLoadingInteractor>().As<IXHuntWidgetLoadingInteractor>();
      builder.RegisterType<XHuntWidgetInteractor>().As<IXHuntWidgetInteractor>();
      builder.RegisterType<XHuntWidgetNotificationInteractor>().As<IXHuntWidgetNotificationInteractor>();
      builder.RegisterType<XHuntWidgetCollectTooltipPresenter>();

      builder.RegisterType<XHuntWidgetRootPresenter>();
      builder.RegisterType<XHuntWidgetLoadingPresenter>();
      builder.RegisterType<XHuntWidgetPresenter>();
      builder.RegisterType<XHuntWidgetNotificationPresenter>();

      builder.RegisterType<XHuntEndTimeFormatter>().As<ITimeFormatter>();
      builder.RegisterType<TimerPresenter>();

      // The view is created through ViewUtilities and exposed both as the widget view and as the
      // timer view. InScopeOf ties its lifetime to the XHuntWidgetPresenter scope.
      builder.Register(c => ViewUtilities.CreateView<XHuntWidgetView>(c, null, null))
        .As<IXHuntWidgetView>()
        .As<ITimerView>()
        .InScopeOf(typeof(XHuntWidgetPresenter));

      builder.RegisterType<XHuntDynamicAssetProvider>().As<IXHuntDynamicAssetProvider>();
      builder.RegisterType<SpriteFrameSheetFactory>().As<ISpriteFrameSheetFactory>();

      builder.RegisterType<XHuntDynamicAssetStorage>()
        .As<IXHuntAssetsStorage>()
        .As<IXHuntAssetsStorageMutable>()
        .SingleInstance();
      
      // The reader and mutator interfaces map to the same single storage object, so what an
      // interactor writes through IXHuntWidgetStorageMutator is what the others read through
      // IXHuntWidgetStorage.
      builder.RegisterType<XHuntWidgetStorage>()
        .As<IXHuntWidgetStorage>()
        .As<IXHuntWidgetStorageMutator>()
        .SingleInstance();
      
      builder.RegisterType<MessagingService>()
        .As<IMessagingService>()
        .SingleInstance();
      
      builder.RegisterType<XHuntNotificationService>().As<IXHuntNotificationService>();
      builder.RegisterType<XHuntProgressService>()
        .As<IXHuntProgressService>()
        .SingleInstance();
      builder.RegisterType<XHuntProgressStorage>()
        .As<IXHuntProgressStorage>()
        .SingleInstance();
      builder.RegisterType<XHuntNotificationRewardListener>().As<IXHuntRewardNotificationListener>();
      builder.RegisterType<XHuntNotificationsStorage>()
        .As<IXHuntNotificationsStorage>()
        .SingleInstance();

      builder.RegisterType<GenericErrorPopup>();
      builder.RegisterType<ConnectionLostPopup>();
      BRITEVEX.Viper.Extensions.ErrorHandlingV2.Bootstrap.ErrorHandlingConfiguration.ConfigureBuilder(builder);
    }
  }
}
