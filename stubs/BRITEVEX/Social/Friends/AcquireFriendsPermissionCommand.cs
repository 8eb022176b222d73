// Stand-in for the social framework's friends permission command (the social network module, not in the tree): the
// answer to "SocialNetwork"/"AcquireAndUpdateFriendsPermission" (sent by the Inbox's friends permission prompt and the
// mega bonus): asks the social network signed in with for the friends permission and, once it is granted, reads the
// player's friends again; answers whether the permission is granted.
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Contracts.SocialNetwork;
using BRITEVEX.EventBusExtensions.Commands;
using EventBus;
using EventBus.Extensions.Commands;
using SocialNetwork.Permissions;

namespace BRITEVEX.Social.Friends
{
    public class AcquireFriendsPermissionCommand : EventBusCommand<AcquireFriendsPermissionAndUpdateParams>
    {
        private readonly IPermissionsManager _permissionsManager;
        private readonly ISocialFriendsCache _friendsCache;

        public AcquireFriendsPermissionCommand(ResponseWithTopic responseWithTopic, IEventBusService busService,
            IPermissionsManager permissionsManager, ISocialFriendsCache friendsCache)
            : base(responseWithTopic, busService)
        {
            _permissionsManager = permissionsManager;
            _friendsCache = friendsCache;
            RaiseEventOnComplete = true;
        }

        protected override async Task ProcessCommand(AcquireFriendsPermissionAndUpdateParams parameters)
        {
            var granted = (await _permissionsManager.RequestPermissionsAsync(Permission.Friends)).Contains(Permission.Friends);
            if (granted)
                await _friendsCache.Reload();
            Result = granted;
        }
    }

    public class SocialNetworkCommandsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<AcquireFriendsPermissionCommand>().AsSelf();
            builder.RegisterType<SocialNetworkCommandBinder>().As<IEventBusCommandsBinder>().SingleInstance();
        }
    }

    public class SocialNetworkCommandBinder : GenericCommandBinder
    {
        public SocialNetworkCommandBinder(IEventBusSubscriber subscriber) : base(subscriber, "SocialNetwork")
        {
            Bind("AcquireAndUpdateFriendsPermission").To<AcquireFriendsPermissionCommand>().Build();
        }
    }
}
