/*
 * Runs one Apple ID sign-in as a child controller that produces a SocialNetworkUser. OnStart
 * awaits DoLogin, which wraps LoginToAppleId in exception strategies. LoginToAppleId creates a
 * TaskCompletionSource, subscribes to the IAppleId events and asks the platform to authenticate on
 * the main thread. The event handlers then complete that source. On success,
 * OnAppleIdAuthenticated fills in a missing email from the identity token, saves the user to
 * secure storage and builds the result, which is published on the event bus before the controller
 * completes. OnDispose unsubscribes and cancels any attempt that is still pending, so an awaiting
 * OnStart does not wait forever.
 */
using AppleId;
using AppleId.Model;
using Core;
using Core.Utils;
using EventBus;
using Monosyne.Threading;
using Newtonsoft.Json;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.Authentication.Login;
using BRITEVEX.Mobile.SocialLogin.AppleSignIn.Model;
using BRITEVEX.Mobile.SocialLogin.AppleSignIn.Storage;
using BRITEVEX.SocialLogin.API.Event;
using SocialNetwork.Features;
using System;
using System.Threading.Tasks;
using static SF.Common.Controllers.Infra.ControllerBase;
using XLog;
using BRITEVEX.Contracts.Session;

namespace BRITEVEX.Mobile.SocialLogin.AppleSignIn.Controller
{
    public class AppleSignInLoginController : ControllerWithResultBase<SocialNetworkUser>
    {
        /// <summary>
        /// Set before the controller starts; when true, no stored user identifier is passed to
        /// Authenticate. The binder always sets it to true.
        /// </summary>
        public bool LoginFromUserChoise;

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AppleSignInLoginController));

        private readonly IAppleId _appleId;
        private readonly ViewContext.Factory _viewContextFactory;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IAppleIdUserStorage _appleIdUserStorage;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly IThreadEnvironment _mainThreadEnvironment;
        private readonly LoginSettings _loginSettings;

        /// <summary>
        /// One source per sign-in attempt, replaced in LoginToAppleId and resolved by exactly one
        /// of the three IAppleId event handlers or by OnDispose.
        /// </summary>
        private TaskCompletionSource<SocialNetworkUser> _taskCompletionSource;

        public AppleSignInLoginController(
            IAppleId appleId,
            ViewContext.Factory viewContextFactory,
            IExecutionStrategies executionStrategies,
            IOverlayFactory overlayFactory,
            IAppleIdUserStorage appleIdUserStorage,
            IEventBusPublisher eventBusPublisher,
            IThreadEnvironment mainThreadEnvironment,
            LoginSettings loginSettins)
        {
            _appleId = appleId;
            _viewContextFactory = viewContextFactory;
            _executionStrategies = executionStrategies;
            _overlayFactory = overlayFactory;
            _appleIdUserStorage = appleIdUserStorage;
            _eventBusPublisher = eventBusPublisher;
            _mainThreadEnvironment = mainThreadEnvironment;
            _loginSettings = loginSettins;
        }

        protected override void OnInitialize()
        {
            // This view context is what the loading overlay in LoginToAppleId is shown on, and
            // OnDispose disposes it.
            ViewContext = _viewContextFactory(Canvas, "AppleNetworkLogin");
        }

        protected override async void OnStart()
        {
            // DoLogin can yield null, either from a failed attempt or from an authentication with
            // an empty identifier; both skip the publish below.
            var networkUser = await DoLogin();

            if (networkUser != null)
            {
                _eventBusPublisher.Publish(
                    "BRITEVEX.SocialLogin",
                    "SocialLoginCompleted",
                    new SocialLoginEvent(LoginMode.AppleSignIn, networkUser));
            }


            // Completes with the user or with null, so the parent learns the outcome either way.
            Complete(networkUser);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            ViewContext.Dispose();

            Clear();

            // TrySetCanceled has no effect if the attempt already finished. Otherwise it ends the
            // pending await in OnStart.
            if (_taskCompletionSource != null)
            {
                _taskCompletionSource.TrySetCanceled();
            }
        }

        private Task<SocialNetworkUser> DoLogin()
        {
            // The attempt runs through three strategies. OperationCanceledException goes to
            // ShowOnCancel, while general and recoverable exceptions go to ShowErrorPopup.
            return Exec.AsyncBlock<SocialNetworkUser>(LoginToAppleId)
                .With(func => _executionStrategies.ExecuteOnException<OperationCanceledException, SocialNetworkUser>(func, ShowOnCancel))
                .With(func => _executionStrategies.ExecuteOnException<Exception, SocialNetworkUser>(func, ShowErrorPopup))
                .With(func => _executionStrategies.ExecuteOnRecoverableException(func, ShowErrorPopup))
                .Build();
        }

        private Task<SocialNetworkUser> LoginToAppleId()
        {
            // Only one attempt may be in flight. A finished previous source is replaced, but a
            // pending one makes this attempt throw.
            if (_taskCompletionSource != null && !_taskCompletionSource.Task.IsCompleted)
            {
                throw new Exception("Authentication already in process");
            }

            _taskCompletionSource = new TaskCompletionSource<SocialNetworkUser>();

            // Subscribing before Authenticate is called ensures that an early callback is not
            // lost. Clear removes these handlers after a successful authentication and in
            // OnDispose.
            _appleId.Authenticated += OnAppleIdAuthenticated;
            _appleId.AuthenticationCanceled += OnAuthenticationCanceled;
            _appleId.AuthenticationFailed += OnAuthenticationFailed;

            using (_overlayFactory.Show(ViewContext))
            {
                // The return value is ignored. On a read failure the storage hands back an empty
                // AppleIdUser rather than null, so the access below still has an object.
                _appleIdUserStorage.TryGetUser(out AppleIdUser appleIdUser);

                // Authenticate is marshalled to the main thread environment, while the returned
                // task completes later from an event handler.
                _mainThreadEnvironment.MarshalAsync(() =>
                {
                    _appleId.Authenticate(LoginFromUserChoise ? null : appleIdUser.userIdentifier);
                });
            }

            return _taskCompletionSource.Task;
        }

        private void OnAuthenticationFailed(Exception ex)
        {
            _taskCompletionSource.TrySetException(ex);
        }

        private void OnAuthenticationCanceled(string message)
        {
            // Turning a cancel into OperationCanceledException sends it to ShowOnCancel in DoLogin
            // instead of to the generic error path.
            _taskCompletionSource.TrySetException(new OperationCanceledException(message));
        }

        private void OnAppleIdAuthenticated(AppleIdUser appleIdUserFromAuth)
        {
            _appleIdUserStorage.TryGetUser(out AppleIdUser appleIdUserStorage);
            SocialNetworkUser socialNetworkUser = null;

            // An empty or whitespace identifier counts as no user. Stored data is cleared and the
            // attempt resolves with null.
            if (!string.IsNullOrWhiteSpace(appleIdUserFromAuth.userIdentifier))
            {
                // When the event carries no email but does carry an identity token, the email
                // claim is read from the JSON payload of the JWT and used only if it is non-blank.
                if ((string.IsNullOrWhiteSpace(appleIdUserFromAuth.email))
                    && (!string.IsNullOrWhiteSpace(appleIdUserFromAuth.identityToken)))
                {
                    var jwtToken = new JwtToken(appleIdUserFromAuth.identityToken);
                    var appleSignInBodyModel = JsonConvert.DeserializeObject<AppleSignInBodyModel>(jwtToken.Payload);

                    if ((appleSignInBodyModel != null) && (!string.IsNullOrWhiteSpace(appleSignInBodyModel.email)))
                    {
                        appleIdUserFromAuth.email = appleSignInBodyModel.email;
                    }
                }

                // A different account wipes the login settings and the stored user before saving.
                // For example, stored "A" and authenticated "B" trigger the wipe, and so does an
                // empty store (null versus "B").
                if (appleIdUserStorage.userIdentifier != appleIdUserFromAuth.userIdentifier)
                {
                    _loginSettings.Clear();
                    _appleIdUserStorage.ClearUser();
                }    

                _appleIdUserStorage.SetUser(appleIdUserFromAuth);

                // The result is built from what storage returns after the write, not directly from
                // the event data.
                _appleIdUserStorage.TryGetUser(out appleIdUserStorage);

                // The Apple identity token is passed on as AccessToken, and the Apple user
                // identifier becomes Id.
                socialNetworkUser = new SocialNetworkUser()
                {
                    AccessToken = appleIdUserStorage.identityToken,
                    AuthCode = appleIdUserStorage.authCode,
                    Email = appleIdUserStorage.email,
                    FirstName = appleIdUserStorage.firstName,
                    LastName = appleIdUserStorage.lastName,
                    Id = appleIdUserStorage.userIdentifier
                };
            }
            else
            {
                _appleIdUserStorage.ClearUser();
            }

            // Handlers are detached before resolving, so a later callback cannot reach this
            // attempt.
            Clear();

            // TrySetResult does nothing if OnDispose already canceled the source.
            _taskCompletionSource.TrySetResult(socialNetworkUser);
        }

        private void Clear()
        {
            _appleId.Authenticated -= OnAppleIdAuthenticated;
            _appleId.AuthenticationCanceled -= OnAuthenticationCanceled;
            _appleId.AuthenticationFailed -= OnAuthenticationFailed;
        }

        private Task ShowOnCancel()
        {
            // Both handlers only log a warning with the categories OR-ed onto 0, and they return
            // an already completed task.
            Log.Warn(
                   0
                   | LogCategory.Application
                   | LogCategory.ThirdParty
                   | LogCategory.Social
                   | LogCategory.Api
                   | LogCategory.Network
                   , $"User login to Apple Id failed because dialog was canceled");

            return Task.CompletedTask;
        }

        private Task ShowErrorPopup()
        {
            Log.Warn(
                0
                | LogCategory.Application
                | LogCategory.ThirdParty
                | LogCategory.Social
                | LogCategory.Api
                | LogCategory.Network
                , $"User login to Apple Id failed!");

            return Task.CompletedTask;
        }
    }
}
