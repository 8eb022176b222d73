// Stand-in for the framework's bound login controller (BRITEVEX.CommonViews.Popups.Social.Contracts.BoundLoginController):
// once started it hands its login view to every network's binder (IConnectToLoginModeBinder), so the view's buttons run
// the networks' logins as its children; a binder calls OnLoginCompleted when the player has signed in, which raises
// LoginCompleted. When the player already has a game session (a session token), the network account just signed in to
// (the network whose button was tapped last) is first linked to that game account with the network's connect flow
// (ITargetConnectFlow: the "connect a social account" of a signed-in player); a refused link is logged.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Authentication.AppleSignIn.Connect.Flow;
using BRITEVEX.Authentication.Connect.Flow;
using BRITEVEX.Authentication.Mailru.Connect.Flow;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Authentication.Odnoklassniki.Connect.Flow;
using BRITEVEX.Authentication.OneConnect.Connect.Flow;
using BRITEVEX.Authentication.Vkontakte.Connect.Flow;
using BRITEVEX.CommonViews.Popups.Social;
using BRITEVEX.Contracts.Session;
using BRITEVEX.SocialLogin.API.Controller;
using SF.Common.Controllers.Infra;
using XLog;

namespace BRITEVEX.CommonViews.Popups.Social.Contracts
{
    public class BoundLoginController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BoundLoginController));

        private static readonly IReadOnlyDictionary<LoginMode, Type> ConnectFlows = new Dictionary<LoginMode, Type>
        {
            [LoginMode.Mailru] = typeof(IMailruConnectFlow),
            [LoginMode.Odnoklassniki] = typeof(IOdnoklassnikiConnectFlow),
            [LoginMode.Vkontakte] = typeof(IVkontakteConnectFlow),
            [LoginMode.OneConnect] = typeof(IOneConnectConnectFlow),
            [LoginMode.AppleSignIn] = typeof(IAppleSignInConnectFlow),
        };

        private readonly IEnumerable<IConnectToLoginModeBinder> _binders;
        private readonly ILifetimeScope _scope;
        private readonly ISessionTokenProvider _sessionTokenProvider;
        private LoginMode _chosenMode;

        public BoundLoginController(IEnumerable<IConnectToLoginModeBinder> binders, ILifetimeScope scope, ISessionTokenProvider sessionTokenProvider)
        {
            _binders = binders;
            _scope = scope;
            _sessionTokenProvider = sessionTokenProvider;
            OnLoginCompleted = () => CompleteLogin(_chosenMode);
        }

        public string LoginSource { get; private set; }

        public IConnectToLoginModeAware View { get; private set; }

        public bool IsLoginCompleted { get; private set; }

        /// <summary>Called by a binder once its network's login gave a user.</summary>
        public Action OnLoginCompleted { get; }

        public event Action LoginCompleted;

        public void SetData(string loginSource, IConnectToLoginModeAware view)
        {
            LoginSource = loginSource;
            View = view;
        }

        protected override void OnStart()
        {
            WatchChosenNetwork();
            foreach (var binder in _binders.ToList())
                binder.Bind(new LoginParams(this, LoginSource, View));
        }

        private void WatchChosenNetwork()
        {
            if (View is IConnectToMailruAware mailru)
                mailru.ConnectToMailru += () => _chosenMode = LoginMode.Mailru;
            if (View is IConnectToOdnoklassnikiAware odnoklassniki)
                odnoklassniki.ConnectToOdnoklassniki += () => _chosenMode = LoginMode.Odnoklassniki;
            if (View is IConnectToVkontakteAware vkontakte)
                vkontakte.ConnectToVkontakte += () => _chosenMode = LoginMode.Vkontakte;
            if (View is IConnectToOneConnectAware oneConnect)
                oneConnect.ConnectToOneConnect += () => _chosenMode = LoginMode.OneConnect;
            if (View is IConnectToAppleSignInAware appleSignIn)
                appleSignIn.ConnectToAppleSignIn += () => _chosenMode = LoginMode.AppleSignIn;
        }

        private async void CompleteLogin(LoginMode mode)
        {
            if (!string.IsNullOrEmpty(_sessionTokenProvider.SessionToken))
                await ConnectToCurrentAccount(mode);
            IsLoginCompleted = true;
            LoginCompleted?.Invoke();
        }

        private async Task ConnectToCurrentAccount(LoginMode mode)
        {
            if (mode == null || !ConnectFlows.TryGetValue(mode, out var flowType)
                || !(_scope.ResolveOptional(flowType) is ITargetConnectFlow flow))
                return;
            try
            {
                Log.Info($"Linking the {mode} account to the signed-in game account");
                await flow.Connect(DisposeToken);
            }
            catch (Exception e)
            {
                Log.Error($"Linking the {mode} account failed: {e.Message}");
            }
        }
    }

    public class BoundLoginControllerModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<BoundLoginController>().AsSelf().ExternallyOwned();
        }
    }
}
