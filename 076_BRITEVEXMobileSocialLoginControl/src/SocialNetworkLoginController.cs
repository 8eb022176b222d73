/*
 * Runs a social network login when the controller starts and completes with the logged-in user, or
 * with null when no user is returned. Subclasses supply the login itself through
 * TryLoginToSocialNetwork and can hook the steps before and after it. On success the user is
 * written to the social settings and then to the profile mutator before Complete is called.
 * OnInitialize creates the view context and OnDispose disposes it, so initialization has to come
 * before start. Two helpers show a contact-support command or a problem popup for subclasses to
 * call.
 */
using System;
using System.Threading.Tasks;
using EventBus.Extensions.RemoteApi;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Common;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.Social.User;
using BRITEVEX.TextResources;
using SocialNetwork.Features;

namespace BRITEVEX.Mobile.SocialLogin.Controller
{
    public abstract class SocialNetworkLoginController : UIControllerWithResultBase<SocialNetworkUser>
    {
        protected readonly ISocialNetworkSettings SocialSettings;
        protected readonly ICommandFactory CommandFactory;
        protected readonly IExecutionStrategies ExecutionStrategies;
        private readonly ISocialNetworkProfileMutator _networkProfileMutator;
        private readonly GenericCommandProxy _commandProxy;
        private readonly ViewContext.Factory _viewContextFactory;
        public string Source { get; set; }

        protected SocialNetworkLoginController(UIFactory uiFactory,
                                               IOverlayFactory overlayFactory,
                                               ISocialNetworkSettings socialSettings,
                                               ViewContext.Factory viewContextFactory,
                                               ICommandFactory commandFactory,
                                               IExecutionStrategies executionStrategies, ISocialNetworkProfileMutator networkProfileMutator, GenericCommandProxy commandProxy)
            : base(uiFactory, overlayFactory)
        {
            _viewContextFactory = viewContextFactory;
            SocialSettings = socialSettings;
            CommandFactory = commandFactory;
            ExecutionStrategies = executionStrategies;
            _networkProfileMutator = networkProfileMutator;
            _commandProxy = commandProxy;
        }

        public override bool HasFastInitialization { get { return true; } }

        protected override void OnInitialize()
        {
            // nameof yields the base class name, so every subclass gets a context with this same
            // name.
            ViewContext = _viewContextFactory(Canvas, nameof(SocialNetworkLoginController));
        }

        protected virtual void OnLoginStarted()
        {
        }
        /// <summary>
        /// Overrides must call the base method, or the user is never saved to settings or the
        /// profile.
        /// </summary>
        protected virtual void OnLoginFinished(SocialNetworkUser loggedInUser)
        {
            UpdateSocialUserInfo(loggedInUser);
        }

        /// <summary>
        /// Sealed so subclasses change the flow only through the hooks and TryLoginToSocialNetwork;
        /// being async void, nothing awaits it.
        /// </summary>
        protected override async sealed void OnStart()
        {
            OnLoginStarted();
            var result = await TryLoginToSocialNetwork();
            // A null result skips OnLoginFinished, but Complete still passes null on to the
            // caller.
            if (result != null)
            {
                OnLoginFinished(result);
            }
            Complete(result);
        }

        protected override void OnStop()
        {
            
        }

        protected override void OnDispose()
        {
            ViewContext.Dispose();
        }

        #region private

        /// <summary>
        /// Returns the user, or null when the login yields none.
        /// </summary>
        protected abstract Task<SocialNetworkUser> TryLoginToSocialNetwork();

        protected virtual Task ShowContactSupportOnRecoverableError()
        {
            // The message is the login-restricted resource with "\r\n" substituted into its
            // placeholder; the other two text fields are empty.
            return _commandProxy.Execute("ServicePopups", "ContactSupport", new ContactSupportBusCommandParams(ViewContext, new PopupTextDescriptor("", string.Format(AppResources.Popups_loginRestricted, "\r\n"), "")));
        }

        protected virtual Task ShowErrorPopupOnSocialNetworkError()
        {
            // The popup is created through the UI factory only when the overlay asks for it.
            return this.CreateAndShowPopup<GenericPopupResult, AbstractNode>(OverlayFactory, () => UIFactory.CreateAndInitialize<SocialNetworkProblemPopup>());
        }

        #endregion

        #region additional info

        private void UpdateSocialUserInfo(SocialNetworkUser socialNetworkUser)
        {
            SocialSettings.Update(socialNetworkUser);
            _networkProfileMutator.UpdateProfile(socialNetworkUser);
        }

        #endregion
    }
}
