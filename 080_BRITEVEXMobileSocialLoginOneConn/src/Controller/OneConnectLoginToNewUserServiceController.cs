/*
 * Concrete OneConnect login controller that does no server login of its own. It passes every
 * dependency straight to the base class, and its hook returns a completed task after logging, so
 * the controller's result is the user info built from the authentication token alone.
 */
using System.Threading.Tasks;
using Core.Utils;
using SF.Common.Env;
using SF.Common.Logging;
using SF.Common.UI.ViewContext;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.Social.OneConnect.Model;
using OneConnect;
using XLog;

namespace BRITEVEX.Mobile.SocialLogin.OneConnect.Controller
{
    public class OneConnectLoginToNewUserServiceController : OneConnectLoginController
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(OneConnectLoginToNewUserServiceController));

        public OneConnectLoginToNewUserServiceController(
            UIFactory uiFactory,
            IExecutionStrategies executionStrategies,
            IOverlayFactory overlayFactory,
            ViewContext.Factory viewContextFactory,
            IOneConnect oneConnect,
            IAppSettings appSettings,
            ICommandFactory commandFactory,
            IClientTypeResolver clientTypeResolver)
            : base(uiFactory,
                  executionStrategies,
                  overlayFactory,
                  viewContextFactory,
                  oneConnect,
                  appSettings,
                  commandFactory,
                  clientTypeResolver)
        { }

        /// <summary>
        /// Returns at once, so nothing can fail between authentication and completion; the debug
        /// log records that the server login is left to a later step.
        /// </summary>
        protected override Task LoginToUserServiceWithOneConnect(OneConnectUserInfo userInfo)
        {
            Log.Debug(LogCategory.Social, "No need to login to server as, it will be done later.");
            return TaskUtils.CompletedTask;
        }

    }
}
