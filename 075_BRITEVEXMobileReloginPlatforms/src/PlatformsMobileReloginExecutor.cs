/*
 * Performs a relogin by picking an authentication flow from the social platform of the current
 * login mode and turning the flow's session id and token into SessionData. PerformRelogin,
 * overriding the base executor, dispatches to one per-platform method; for Mailru, Odnoklassniki
 * and Vkontakte, when the settings ask for it, it first reruns the social-network login through a
 * command and only then authenticates. OneConnect and Standalone authenticate directly. A
 * SocialNetworkException during social login is logged and rethrown as ApiResponseException.
 */
namespace BRITEVEX.Mobile.Relogin.Platforms
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Core;
    using SF.Common.Env;
    using SF.Common.SocialNetwork;
    using BRITEVEX.AutofacExtensions.Factories;
    using BRITEVEX.Authentication.Mailru.Flow;
    using BRITEVEX.Authentication.Odnoklassniki.Flow;
    using BRITEVEX.Authentication.OneConnect.Flow;
    using BRITEVEX.Authentication.Standalone.Flow;
    using BRITEVEX.Authentication.Vkontakte.Flow;
    using BRITEVEX.Contracts.Session;
    using BRITEVEX.Mobile.SocialLogin.Mailru.Command;
    using BRITEVEX.Mobile.SocialLogin.Odnoklassniki.Command;
    using BRITEVEX.Relogin.API.Settings;
    using BRITEVEX.Relogin.Command;
    using XLog;

    public partial class PlatformsMobileReloginExecutor : BaseReloginExecutor
    {
        /// <summary>
        /// One static logger is shared by all instances; every relogin step logs through it.
        /// </summary>
        private static readonly Logger Log = LogManager.Default.GetLogger("PlatformsMobileReloginExecutor", null);

        /// <summary>
        /// Read on every relogin, so a change of login mode between calls changes which flow is
        /// used.
        /// </summary>
        private readonly ILoginModeProvider _loginModeProvider;
        /// <summary>
        /// Queried each time a social relogin runs.
        /// </summary>
        private readonly ICommandFactory _commandFactory;
        private readonly IMailruAuthenticationFlow _mailruAuthenticationFlow;
        private readonly IOdnoklassnikiAuthenticationFlow _odnoklassnikiAuthenticationFlow;
        private readonly IVkontakteAuthenticationFlow _vkontakteAuthenticationFlow;
        private readonly IOneConnectAuthenticationFlow _oneConnectAuthenticationFlow;
        private readonly IStandaloneAuthenticationFlow _standaloneAuthenticationFlow;

        /// <summary>
        /// All dependencies are stored as given; the settings and notifier go to the base executor,
        /// which exposes the settings used below.
        /// </summary>
        public PlatformsMobileReloginExecutor(
            ReloginNotifier notifier,
            ILoginModeProvider loginModeProvider,
            ReloginExecutorSettings settings,
            ICommandFactory commandFactory,
            IMailruAuthenticationFlow mailruAuthenticationFlow,
            IOdnoklassnikiAuthenticationFlow odnoklassnikiAuthenticationFlow,
            IVkontakteAuthenticationFlow vkontakteAuthenticationFlow,
            IOneConnectAuthenticationFlow oneConnectAuthenticationFlow,
            IStandaloneAuthenticationFlow standaloneAuthenticationFlow)
            : base(settings, notifier)
        {
            this._loginModeProvider = loginModeProvider;
            this._commandFactory = commandFactory;
            this._mailruAuthenticationFlow = mailruAuthenticationFlow;
            this._odnoklassnikiAuthenticationFlow = odnoklassnikiAuthenticationFlow;
            this._vkontakteAuthenticationFlow = vkontakteAuthenticationFlow;
            this._oneConnectAuthenticationFlow = oneConnectAuthenticationFlow;
            this._standaloneAuthenticationFlow = standaloneAuthenticationFlow;
        }

        protected override Task<SessionData> PerformRelogin(string source)
        {
            // The provider is read once per call so the switch and the error message refer to the
            // same mode.
            var currentLoginMode = this._loginModeProvider.Current;
            switch (currentLoginMode.SocialPlatform)
            {
                case SocialPlatform.Mailru:
                    return ReloginToMailru(source);
                case SocialPlatform.Odnoklassniki:
                    return ReloginToOdnoklassniki(source);
                case SocialPlatform.Vkontakte:
                    return ReloginToVkontakte(source);
                case SocialPlatform.OneConnect:
                    return ReloginToOneConnect(source);
                case SocialPlatform.Standalone:
                    return ReloginToStandalone(source);
                // A platform outside the five handled cases is logged as an error and thrown as
                // AppException, so no flow is started.
                default:
                    var message = $"Received unknown login mode. Cannot perform expected relogin. {currentLoginMode}.";
                    Log.Error(message);
                    throw new AppException(message);
            }
        }

        private async Task<SessionData> ReloginToMailru(string source)
        {
            Log.Info($"Relogin to Mailru from requested source {source}.");
            // When ReloginToSocialNetwork is false the social step is skipped and only the server
            // authentication runs; when it is true a failing social login throws and the
            // authentication below never runs.
            if (this.Settings.ReloginToSocialNetwork)
            {
                await this.SocialReloginToMailru();
            }

            // CancellationToken.None means this authentication cannot be cancelled from here; the
            // result's SessionId and SessionToken become the returned SessionData.
            var auth = await this._mailruAuthenticationFlow.Authenticate(CancellationToken.None);
            return new SessionData(auth.SessionId, auth.SessionToken);
        }

        private async Task<SessionData> ReloginToOdnoklassniki(string source)
        {
            Log.Info($"Relogin to Odnoklassniki from requested source {source}.");
            // Same order as Mailru: optional social login first, then server authentication.
            if (this.Settings.ReloginToSocialNetwork)
            {
                await this.SocialReloginToOdnoklassniki();
            }

            var auth = await this._odnoklassnikiAuthenticationFlow.Authenticate(CancellationToken.None);
            return new SessionData(auth.SessionId, auth.SessionToken);
        }

        private async Task<SessionData> ReloginToVkontakte(string source)
        {
            Log.Info($"Relogin to Vkontakte from requested source {source}.");
            // Same order as the other social platforms.
            if (this.Settings.ReloginToSocialNetwork)
            {
                await this.SocialReloginToVkontakte();
            }

            var auth = await this._vkontakteAuthenticationFlow.Authenticate(CancellationToken.None);
            return new SessionData(auth.SessionId, auth.SessionToken);
        }

        private async Task<SessionData> ReloginToOneConnect(string source)
        {
            Log.Info($"Relogin to OneConnect from requested source {source}.");
            // OneConnect has no social-network step, so the settings flag has no effect here.
            var auth = await this._oneConnectAuthenticationFlow.Authenticate(CancellationToken.None);
            return new SessionData(auth.SessionId, auth.SessionToken);
        }

        private async Task<SessionData> ReloginToStandalone(string source)
        {
            Log.Info($"Relogin to Standalone from requested source {source}.");
            // Standalone likewise authenticates straight away regardless of the settings.
            var auth = await this._standaloneAuthenticationFlow.Authenticate(CancellationToken.None);
            return new SessionData(auth.SessionId, auth.SessionToken);
        }

        private async Task SocialReloginToMailru()
        {
            try
            {
                Log.Info("Perform social relogin to Mailru.");
                // The command is looked up from the factory at call time rather than held in a
                // field.
                await this._commandFactory.Get<ILoginToMailruCommand>().Login();
            }
            catch (SocialNetworkException exc)
            {
                // Only SocialNetworkException is caught; the original exception is logged here
                // because the thrown ApiResponseException is built from a message alone.
                Log.Error("Failed social relogin to Mailru.", exc);
                throw new ApiCommunication.Exceptions.ApiResponseException(
                    "Social login to Mailru failed. Check logged error.");
            }
        }

        private async Task SocialReloginToOdnoklassniki()
        {
            try
            {
                Log.Info("Perform social relogin to Odnoklassniki.");
                await this._commandFactory.Get<ILoginToOdnoklassnikiCommand>().Login();
            }
            catch (SocialNetworkException exc)
            {
                // Same handling as Mailru: log the SocialNetworkException, then replace it with an
                // ApiResponseException naming the platform.
                Log.Error("Failed social relogin to Odnoklassniki.", exc);
                throw new ApiCommunication.Exceptions.ApiResponseException(
                    "Social login to Odnoklassniki failed. Check logged error.");
            }
        }
    }
}
