using System.Threading.Tasks;
using Autofac;
using Browser.Ng;
using BRITEVEX.Social.Mailru.Bootstrap;
using MailRu.Model;

namespace BRITEVEX.XA.Common.CompositionModules
{
    /// <summary>
    /// 104's Mail.ru client on Android: the chain of MailruModule, working on the given scheduler, with the session
    /// storage its client takes by name.
    /// </summary>
    public class AndroidMailruModule : MailruModule
    {
        public AndroidMailruModule(TaskScheduler scheduler)
            : base(scheduler)
        {
        }

        public override void Register(ContainerBuilder builder)
        {
            base.Register(builder);
            builder.RegisterInstance(new SessionStorage<Session>(MailruSessionStorageName))
                .Named<ISessionStorage<Session>>(MailruSessionStorageServiceName);
        }
    }
}
