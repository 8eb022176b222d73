// Stand-in for the framework's friends cache (BRITEVEX.Social.Friends.SocialFriendsCache): one per signed-in session;
// it reads the player's friends from the social network signed in with (its user API) when the session begins, and
// holds them, and reads them again when asked (a friends permission granted); a player with no social network, or one that gives no friends, has none.
using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;
using SocialNetwork;
using SocialNetwork.Features;
using XLog;

namespace BRITEVEX.Social.Friends
{
    public class SocialFriendsCache : ISocialFriendsCache
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SocialFriendsCache));

        private volatile SocialNetworkFriend[] _friends = new SocialNetworkFriend[0];
        private readonly ISocialUserApiFeature _userApi;

        public SocialFriendsCache(ISocialNetwork socialNetwork)
        {
            if (socialNetwork != null && socialNetwork.TryGetFeature(out _userApi))
                _ = Reload();
        }

        public SocialNetworkFriend[] GetAllFriends() => _friends;

        public async Task Reload()
        {
            if (_userApi == null)
                return;
            try
            {
                var friends = await _userApi.GetFriends();
                _friends = friends?.ToArray() ?? new SocialNetworkFriend[0];
            }
            catch (Exception e)
            {
                Log.Warn($"The friends could not be read: {e.Message}");
            }
        }
    }

    public class SocialFriendsCacheModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<SocialFriendsCache>().As<ISocialFriendsCache>().InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
