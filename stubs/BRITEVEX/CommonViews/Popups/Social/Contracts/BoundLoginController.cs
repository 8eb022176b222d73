// Stand-in for the framework's bound login controller (BRITEVEX.CommonViews.Popups.Social.Contracts.BoundLoginController):
// once started it hands its login view to every network's binder (IConnectToLoginModeBinder), so the view's buttons run
// the networks' logins as its children; a binder calls OnLoginCompleted when the player has signed in, which raises
// LoginCompleted.
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.CommonViews.Popups.Social;
using BRITEVEX.SocialLogin.API.Controller;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.CommonViews.Popups.Social.Contracts
{
    public class BoundLoginController : ControllerBase
    {
        private readonly IEnumerable<IConnectToLoginModeBinder> _binders;

        public BoundLoginController(IEnumerable<IConnectToLoginModeBinder> binders)
        {
            _binders = binders;
            OnLoginCompleted = () =>
            {
                IsLoginCompleted = true;
                LoginCompleted?.Invoke();
            };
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
            foreach (var binder in _binders.ToList())
                binder.Bind(new LoginParams(this, LoginSource, View));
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
