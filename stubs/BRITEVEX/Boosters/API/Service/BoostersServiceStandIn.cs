// Stand-in for the boosters service (BRITEVEX.Boosters.API.Service): the boosters feature is not in the build, so there
// are no active boosters to read from the server; each read is counted (Reads). The boosters bought are kept, each
// active for its time.
using System.Threading;
using System.Threading.Tasks;
using System;
using Autofac;
using BRITEVEX.Boosters.API.Model;
using BRITEVEX.Boosters.API.Model.Boosters;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Boosters.API.Service
{
    public class BoostersServiceStandIn : IBoostersService
    {
        private int _reads;

        /// <summary>How many times the active boosters were asked for.</summary>
        public int Reads => _reads;

        public Task GetActiveBoosters(bool force) => GetActiveBoosters(CancellationToken.None);

        public Task GetActiveBoosters(CancellationToken token)
        {
            Interlocked.Increment(ref _reads);
            return Task.CompletedTask;
        }

        public BoostersList Boosters { get; } = new BoostersList();

        public bool IsLevelBoomActive => Boosters.Get<LevelBoomBooster>()?.IsActive() == true;

        public void AddBooster(BuyBoostersResultBase result) =>
            Boosters.Add(new BoosterBase(result.Type, DateTime.UtcNow.AddSeconds(result.TimeToFinish)));
    }

    public class BoostersServiceStandInModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<BoostersServiceStandIn>().AsSelf().As<IBoostersService>().InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
