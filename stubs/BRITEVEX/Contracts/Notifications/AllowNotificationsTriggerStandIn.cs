// Stand-in for the framework's allow-notifications trigger (BRITEVEX.Contracts.Notifications.IAllowNotificationsTrigger,
// not in the tree): the player is asked to allow notifications only on a device that takes push notifications
// (IPushService); each ask is kept with its place. The framework's permission prompt itself is not here.
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Contracts.Notifications
{
    public class AllowNotificationsTriggerStandIn : IAllowNotificationsTrigger
    {
        private readonly IPushService _pushService;

        public AllowNotificationsTriggerStandIn(IPushService pushService)
        {
            _pushService = pushService;
        }

        /// <summary>The places the player was asked at, in order.</summary>
        public List<AllowNotificationsSource> Asked { get; } = new List<AllowNotificationsSource>();

        public Task CheckTrigger(ControllerBase controller, AllowNotificationsSource source, bool forceResetPermissionStatus = false)
        {
            if (_pushService.IsSupported)
                Asked.Add(source);
            return Task.CompletedTask;
        }

        public Task CheckTrigger(IControllerBase controller, AllowNotificationsSource source, SF.Common.UI.IViewContext viewContext) =>
            CheckTrigger(controller as ControllerBase, source);
    }

    public class AllowNotificationsTriggerStandInModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<AllowNotificationsTriggerStandIn>().AsSelf().As<IAllowNotificationsTrigger>().SingleInstance();
        }
    }
}
