// Stand-in for the maker's login framework (SM.Login.Controller.LogoutCommand): the common logout. LastLoginMode is the
// mode of the last sign-in as the login settings keep it; the common flow forgets the stored sign-in (tokens, mode,
// network user), so the next start shows the login screen.
using System.Threading.Tasks;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Contracts.Settings;
using SM.Login.API.Command;

namespace SM.Login.Controller
{
    public class LogoutCommand : LogoutBaseCommand
    {
        private readonly IAppSettings _appSettings;
        private readonly BRITEVEX.Authentication.Login.LoginSettings _loginSettings;

        public LogoutCommand(IAppSettings appSettings, BRITEVEX.Authentication.Login.LoginSettings loginSettings)
        {
            _appSettings = appSettings;
            _loginSettings = loginSettings;
        }

        protected LoginMode LastLoginMode => LoginMode.GetById(_loginSettings.LastRegistrationMode.Value);

        protected override Task RunLogoutFlow()
        {
            _loginSettings.Clear();
            return Task.CompletedTask;
        }
    }
}
