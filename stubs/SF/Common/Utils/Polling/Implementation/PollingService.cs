// Stand-in for the framework's SF.Common.Utils.Polling.Implementation.PollingService (125/Dashes' bootstrappers
// register it as IPollingService in their scope): runs each scheduled poll on a timer; disposing it stops them all.
using System;
using System.Threading;
using System.Threading.Tasks;
using XLog;

namespace SF.Common.Utils.Polling.Implementation
{
    public class PollingService : IPollingService, IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(PollingService));

        private readonly CancellationTokenSource _disposed = new CancellationTokenSource();

        public IDisposable Schedule(TimeSpan delay, Func<Task> poll)
        {
            var cancellation = CancellationTokenSource.CreateLinkedTokenSource(_disposed.Token);
            Run(delay < TimeSpan.Zero ? TimeSpan.Zero : delay, poll, cancellation.Token);
            return System.Reactive.Disposables.Disposable.Create(cancellation.Cancel);
        }

        private static async void Run(TimeSpan delay, Func<Task> poll, CancellationToken token)
        {
            try
            {
                await Task.Delay(delay, token).ConfigureAwait(false);
                if (!token.IsCancellationRequested)
                    await poll().ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception e)
            {
                Log.Warn($"Poll failed: {e}");
            }
        }

        public void Dispose() => _disposed.Cancel();
    }
}

namespace SF.Common.Utils.Polling.Implementation
{
    /// <summary>The polling service for the features that do not register their own (125/Saga's dash points): one for
    /// each lifetime scope, stopped with it.</summary>
    public class PollingServiceModule : BRITEVEX.AutofacExtensions.IModuleBootstrapper
    {
        public void Register(Autofac.ContainerBuilder builder)
        {
            Autofac.RegistrationExtensions.RegisterType<PollingService>(builder).As<IPollingService>().InstancePerLifetimeScope();
        }
    }
}
