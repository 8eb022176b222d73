using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Authentication.Standalone.Flow;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Relogin.API;
using BRITEVEX.Relogin.API.Settings;
using BRITEVEX.Relogin.Command;
using XLog;

namespace BRITEVEX.Relogin
{
    /// <summary>
    /// The program's silent re-login while the guest (device) sign-in is the only one in the build: it
    /// signs in again through the standalone flow (its saved refresh token first) and hands the new
    /// session to 097's notifier. 075's executor for every login mode takes its place once 075 is in
    /// the build.
    /// </summary>
    public class StandaloneReloginExecutor : BaseReloginExecutor
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StandaloneReloginExecutor));

        private readonly IStandaloneAuthenticationFlow _standaloneAuthenticationFlow;

        public StandaloneReloginExecutor(ReloginExecutorSettings settings, ReloginNotifier notifier,
            IStandaloneAuthenticationFlow standaloneAuthenticationFlow)
            : base(settings, notifier)
        {
            _standaloneAuthenticationFlow = standaloneAuthenticationFlow;
        }

        protected override async Task<SessionData> PerformRelogin(string source)
        {
            Log.Info($"Relogin to Standalone from requested source {source}.");
            var auth = await _standaloneAuthenticationFlow.Authenticate(CancellationToken.None);
            return new SessionData(auth.SessionId, auth.SessionToken);
        }
    }

    /// <summary>
    /// Registers the executor in the signed-in ("Authenticated") scope, where the game session is.
    /// </summary>
    public class StandaloneReloginModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<StandaloneReloginExecutor>().As<IReloginExecutor>()
                .InstancePerMatchingLifetimeScope("Authenticated").PreserveExistingDefaults();
        }
    }
}
