/*
 * Runs the OneConnect sign-in as a controller whose result is the signed-in user's info.
 * OnInitialize creates the view context, and OnStart awaits DoLogin and then completes the
 * controller with whatever value comes back. DoLogin wraps LoginToOneConnect in exception
 * strategies that send cancellation, lost-connection and other failures to no popup, a
 * connection-lost popup or an error popup. LoginToOneConnect shows an overlay while OneConnect
 * authenticates, builds the user info from the returned token and passes it to the subclass hook
 * before returning it.
 */
using System;
using System.Threading.Tasks;
using Browser.Ng.Exceptions;
using Core.Utils;
using SF.Common.Controllers.Infra;
using SF.Common.Env;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.Social.OneConnect.Model;
using OneConnect;
using OneConnect.Exceptions;
using XLog;

namespace BRITEVEX.Mobile.SocialLogin.OneConnect.Controller
{
    public abstract partial class OneConnectLoginController : global::SF.Common.Controllers.Infra.ControllerWithResultBase<OneConnectUserInfo>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(OneConnectLoginController));

        protected readonly IAppSettings AppSettings;
        protected readonly IClientTypeResolver ClientTypeResolver;
        protected readonly IExecutionStrategies ExecutionStrategies;
        private readonly UIFactory _uiFactory;
        private readonly IOverlayFactory _overlayFactory;
        private readonly ViewContext.Factory _viewContextFactory;
        private readonly IOneConnect _oneConnect;
        private readonly ICommandFactory _commandFactory;

        public OneConnectLoginController(
            UIFactory uiFactory,
            IExecutionStrategies executionStrategies,
            IOverlayFactory overlayFactory,
            ViewContext.Factory viewContextFactory,
            IOneConnect oneConnect,
            IAppSettings appSettings,
            ICommandFactory commandFactory,
            IClientTypeResolver clientTypeResolver)
        {
            _uiFactory = uiFactory;
            ExecutionStrategies = executionStrategies;
            _overlayFactory = overlayFactory;
            _viewContextFactory = viewContextFactory;
            _oneConnect = oneConnect;
            AppSettings = appSettings;
            _commandFactory = commandFactory;
            ClientTypeResolver = clientTypeResolver;
        }

        public string Source { get; set; }

        /// <summary>
        /// Reports fast initialization, so the base class can treat OnInitialize as cheap; it only
        /// builds the view context.
        /// </summary>
        public override bool HasFastInitialization => true;

        protected override void OnInitialize()
        {
            // The view context must exist before OnStart, because the overlay and popups are shown
            // in it, and OnDispose disposes it.
            ViewContext = _viewContextFactory(Canvas, "OneNetworkLogin");
        }

        protected override async void OnStart()
        {
            // async void override: Complete is called only after the whole guarded login chain
            // finishes, whether with user info or with the value a handler produced.
            base.Complete(await DoLogin());
        }

        protected override void OnStop() {}

        protected override void OnDispose()
        {
            ViewContext.Dispose();
        }

        private Task<OneConnectUserInfo> DoLogin()
        {
            // Each With wraps the previous strategy. The specific cancel and no-internet
            // exceptions are registered before their general BrowserException and
            // OneConnectException bases, and any other recoverable exception falls through to the
            // error popup at the end.
            return Exec.AsyncBlock<OneConnectUserInfo>(LoginToOneConnect)
                .With(func => ExecutionStrategies.ExecuteOnException<BrowserUserCancelledException, OneConnectUserInfo>(func, OnLoginCancelled))
                .With(func => ExecutionStrategies.ExecuteOnException<BrowserNoInternetException, OneConnectUserInfo>(func, OnConnectionLost))
                .With(func => ExecutionStrategies.ExecuteOnException<BrowserException, OneConnectUserInfo>(func, ShowErrorPopup, ShouldHandleExeption))
                .With(
                    func => ExecutionStrategies.ExecuteOnException<OneConnectUserCanceledException, OneConnectUserInfo>(func,
                        OnLoginCancelled))
                .With(
                    func => ExecutionStrategies.ExecuteOnException<OneConnectExitCodeException, OneConnectUserInfo>(func,
                        OnLoginCancelled))
                .With(
                    func => ExecutionStrategies.ExecuteOnException<OneConnectNoInternetException, OneConnectUserInfo>(func,
                        OnConnectionLost))
                .With(func => ExecutionStrategies.ExecuteOnException<OneConnectException, OneConnectUserInfo>(func, ShowErrorPopup, ShouldHandleExeption))
                .With(func => ExecutionStrategies.ExecuteOnRecoverableException(func, ShowErrorPopup))
                .Build();
        }        

        private async Task<OneConnectUserInfo> LoginToOneConnect()  
        {
            OneConnectId token;
            // The using block disposes the overlay when Authenticate finishes or throws, so the
            // subclass login that follows runs with no overlay shown.
            using (_overlayFactory.Show(ViewContext))
            {
                token = await _oneConnect.Authenticate();
            }
            // Only the token string from the authentication result is kept in the user info.
            var userInfo = new OneConnectUserInfo(token.Token);
            await LoginToUserServiceWithOneConnect(userInfo);
            return userInfo;
        }

        /// <summary>
        /// Logs the exception and always returns true, so every BrowserException or
        /// OneConnectException that reaches this filter gets the error popup.
        /// </summary>
        private bool ShouldHandleExeption<T>(T ex) where T : Exception
        {
            Log.Error(ex.Message, ex);
            return true;
        }

        /// <summary>
        /// Subclass step that runs after authentication; an exception it throws passes through the
        /// same handlers as an authentication failure.
        /// </summary>
        protected abstract Task LoginToUserServiceWithOneConnect(OneConnectUserInfo userInfo);

        /// <summary>
        /// Cancellation finishes quietly, with no popup shown.
        /// </summary>
        private Task OnLoginCancelled()
        {
            return TaskUtils.CompletedTask;
        }



        /// <summary>
        /// Shows the connection-lost popup with generic and local-connection error texts, and the
        /// returned task follows the popup's show task.
        /// </summary>
        private Task OnConnectionLost()
        {
            return this.CreateAndShowPopup(_overlayFactory,
                                           () => _uiFactory.CreateAndInitialize<global::BRITEVEX.CommonViews.Popups.ConnectionLostPopup>().SetGenericErrorText().SetLocalConnectionErrorText());
        }
    }
}
