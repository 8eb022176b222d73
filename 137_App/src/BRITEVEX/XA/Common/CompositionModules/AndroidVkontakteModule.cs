using System.Threading.Tasks;
using Autofac;
using Browser.Ng;
using BRITEVEX.Social.Vkontakte.Bootstrap;
using Vkontakte;

namespace BRITEVEX.XA.Common.CompositionModules
{
    /// <summary>
    /// 106's Vkontakte client on Android: the chain of VkontakteModule, working on the given scheduler, with the session
    /// storage its client keeps the player's session in.
    /// </summary>
    public class AndroidVkontakteModule : VkontakteModule
    {
        public AndroidVkontakteModule(TaskScheduler scheduler)
            : base(scheduler)
        {
        }

        public override void Register(ContainerBuilder builder)
        {
            base.Register(builder);
            builder.RegisterInstance(new SessionStorage<UserSession>(SessionStoreName))
                .As<ISessionStorage<UserSession>>();
        }
    }
}
