// Stand-in for the framework's funnel tracking service (BRITEVEX.FunnelService.Contracts): logs each funnel's start and
// completion with the time it took.
using System.Diagnostics;
using Autofac;
using BRITEVEX.AutofacExtensions;
using XLog;

namespace BRITEVEX.FunnelService.Contracts
{
    public class TrackFunnelService : ITrackFunnelService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("TrackFunnelService");

        public ITrackedFunnel StartFunnel(string name)
        {
            Log.Info($"Funnel started: {name}");
            return new Funnel(name);
        }

        private class Funnel : ITrackedFunnel
        {
            private readonly string _name;
            private readonly Stopwatch _watch = Stopwatch.StartNew();

            public Funnel(string name)
            {
                _name = name;
            }

            public void Complete()
            {
                Log.Info($"Funnel completed: {_name} ({_watch.ElapsedMilliseconds} ms)");
            }
        }
    }

    public class TrackFunnelServiceModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<TrackFunnelService>().As<ITrackFunnelService>().SingleInstance();
        }
    }
}
