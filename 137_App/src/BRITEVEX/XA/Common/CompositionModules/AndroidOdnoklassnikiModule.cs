using System.Threading.Tasks;
using Autofac;
using Browser.Ng;
using BRITEVEX.Social.Odnoklassniki.Bootstrap;
using Odnoklassniki.Model.Session;

namespace BRITEVEX.XA.Common.CompositionModules
{
    /// <summary>
    /// 105's Odnoklassniki client on Android: the chain of OdnoklassnikiModule, working on the given scheduler, with the
    /// session storage its authorization keeps the player's session in.
    /// </summary>
    public class AndroidOdnoklassnikiModule : OdnoklassnikiModule
    {
        public AndroidOdnoklassnikiModule(TaskScheduler scheduler)
            : base(scheduler)
        {
        }

        public override void Register(ContainerBuilder builder)
        {
            base.Register(builder);
            builder.RegisterInstance(new SessionStorage<OdnoklassnikiSession>(SessionStoreName))
                .As<ISessionStorage<OdnoklassnikiSession>>();
        }
    }
}
