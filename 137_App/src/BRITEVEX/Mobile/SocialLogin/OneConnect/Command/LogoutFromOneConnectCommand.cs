using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Social.OneConnect.Model;
using OneConnect;
using XLog;

namespace BRITEVEX.Mobile.SocialLogin.OneConnect.Command
{
    /// <summary>
    /// 080's OneConnect logout, which 074's logout runs after a OneConnect sign-in: forgets the saved OneConnect token
    /// first (so it is gone even if the service's logout fails), then signs out of the account service.
    /// </summary>
    public class LogoutFromOneConnectCommand : ILogoutFromOneConnectCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(LogoutFromOneConnectCommand));

        private readonly OneConnectSettings _oneConnectSettings;
        private readonly IOneConnect _oneConnect;

        public LogoutFromOneConnectCommand(OneConnectSettings oneConnectSettings, IOneConnect oneConnect)
        {
            _oneConnectSettings = oneConnectSettings;
            _oneConnect = oneConnect;
        }

        public Task Logout()
        {
            Log.Info("Do logout from OneConnect.");
            _oneConnectSettings.LastToken = null;
            return _oneConnect.Logout();
        }
    }

    public class LogoutFromOneConnectCommandModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<LogoutFromOneConnectCommand>().As<ILogoutFromOneConnectCommand>();
        }
    }
}
