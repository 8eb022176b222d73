/*
 * Extends the base logout by first signing out of the social network that the last login used and
 * then running the base logout flow. LastLoginMode picks one of four network logout commands, each
 * fetched from the command factory only when needed. A mode that matches none of them skips the
 * social step. Because the social logout is awaited first, the base flow starts only after it
 * finishes, and an exception from it stops the base flow from running.
 */
using System.Threading.Tasks;
using Core.Utils;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Authentication.Legacy.Controller;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Contracts.Settings;
using SM.Login.API.Command;
using SM.Login.Controller;
using BRITEVEX.Mobile.SocialLogin.Mailru.Command;
using BRITEVEX.Mobile.SocialLogin.Odnoklassniki.Command;
using BRITEVEX.Mobile.SocialLogin.OneConnect.Command;
using BRITEVEX.Mobile.SocialLogin.Vkontakte.Command;
using BRITEVEX.Orchestrator.Registration;


namespace BRITEVEX.Mobile.Login.Platforms.Controller
{
    public class RussianNetworksLogoutCommand: LogoutCommand
    {
        private readonly ICommandFactory _commandFactory;

        /// <summary>
        /// appSettings and loginSettings go only to the base class. The command factory is kept so
        /// that the network logout commands are resolved at logout time.
        /// </summary>
        public RussianNetworksLogoutCommand(IAppSettings appSettings, ICommandFactory commandFactory, Authentication.Login.LoginSettings loginSettings) : base(appSettings, loginSettings)
        {
            _commandFactory = commandFactory;
        }

        protected override async Task RunLogoutFlow()
        {
            await LogoutFromSocialNetwork();
            await base.RunLogoutFlow();
        }

        /// <summary>
        /// Example: with LastLoginMode set to Mailru, this resolves ILogoutFromMailruCommand and
        /// returns its Logout task. A mode that matches none of the four checks falls through to an
        /// already completed task.
        /// </summary>
        private Task LogoutFromSocialNetwork()
        {
            if (LastLoginMode == LoginMode.OneConnect)
            {
                return _commandFactory.Get<ILogoutFromOneConnectCommand>().Logout();
            }

            if (LastLoginMode == LoginMode.Mailru)
            {
                return _commandFactory.Get<ILogoutFromMailruCommand>().Logout();
            }

            if (LastLoginMode == LoginMode.Odnoklassniki)
            {
                return _commandFactory.Get<ILogoutFromOdnoklassnikiCommand>().Logout();
            }

            if (LastLoginMode == LoginMode.Vkontakte)
            {
                return _commandFactory.Get<ILogoutFromVkontakteCommand>().Logout();
            }

            return TaskUtils.CompletedTask;
        }
    }
}
