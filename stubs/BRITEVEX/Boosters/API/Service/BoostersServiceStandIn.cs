// Stand-in for the boosters service (BRITEVEX.Boosters.API.Service): the boosters feature is not in the build, so there
// are no active boosters to read; each read is counted (Reads).
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Boosters.API.Service
{
    public class BoostersServiceStandIn : IBoostersService
    {
        private int _reads;

        /// <summary>How many times the active boosters were asked for.</summary>
        public int Reads => _reads;

        public Task GetActiveBoosters(CancellationToken token)
        {
            Interlocked.Increment(ref _reads);
            return Task.CompletedTask;
        }
    }

    public class BoostersServiceStandInModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<BoostersServiceStandIn>().AsSelf().As<IBoostersService>().InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
