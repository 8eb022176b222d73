/*
 * Sets the gamer's share checkbox for a user's first login and clears it once a registration
 * reminder is shown. On start, if the login mode supports sharing and the user has never logged
 * in, it records the login and checks the box. Otherwise it subscribes to the reminder event, and
 * the first such event unchecks the box and drops the subscription. The private properties only
 * read and write the shared settings objects.
 */
#region Using Directives

using System;
using SF.Common.Controllers.Infra;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Contracts.Settings;
using Monosyne.Ext;
using EventBus;
using EventBus.Extensions;

#endregion

namespace BRITEVEX.Ftue.Controller
{
    public class FtueSharingCheckBoxStateController : ControllerBase
    {
        #region Fields

        private readonly IGameSession _gameSession;
        private readonly IAppSettings _appSettings;
        private readonly IGamerSettings _gamerSettings;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private IDisposable _regReminderShownToken;

        #endregion

        #region Constructor

        public FtueSharingCheckBoxStateController(IGameSession gameSession, IAppSettings appSettings, IGamerSettings gamerSettings, IEventBusSubscriber eventBusSubscriber)
        {
            _gameSession = gameSession;
            _appSettings = appSettings;
            _gamerSettings = gamerSettings;
            _eventBusSubscriber = eventBusSubscriber;
        }

        #endregion

        #region Overrides Of ControllerBase

        public override bool HasFastInitialization
        {
            get { return true; }
        }

        #endregion

        #region Overrides of ControllerBase

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            // Both conditions are required: a user who has logged in before, or a login mode
            // without sharing, takes the subscribing branch instead.
            if (IsSharingAvailable && !HasEverConnected)
            {
                // Storing the login flag first means that any later start which reads it takes the
                // else branch.
                HasEverConnected = true;
                ShareCheckboxStateChecked = true;
            }
            else
            {
                _regReminderShownToken = _eventBusSubscriber.SubscribeSimple("BRITEVEX.RegistrationReminders", "RegistrationReminderShown", OnRegistrationReminderShown);
            }
        }

        private void OnRegistrationReminderShown()
        {
            ShareCheckboxStateChecked = false;
            // Releasing the token after the first event means the box is unchecked once per
            // subscription.
            _regReminderShownToken.DisposeIfNotNull();
        }

        private bool IsSharingAvailable
        {
            get { return _gameSession.LoginMode.SupportsSharing; }
        }

        private bool HasEverConnected
        {
            get { return _appSettings.HasUserEverLoggedIn.Value; }
            set { _appSettings.HasUserEverLoggedIn.Value = value; }
        }

        /// <summary>
        /// This property is write-only because the controller never needs the current checkbox
        /// value.
        /// </summary>
        private bool ShareCheckboxStateChecked
        {
            set { _gamerSettings.ShareCheckboxStateChecked.Value = value; }
        }

        protected override void OnStop()
        {
            // On the first-login path no token is ever assigned, which is why OnStop goes through
            // DisposeIfNotNull.
            _regReminderShownToken.DisposeIfNotNull();
        }

        protected override void OnDispose()
        {
        }
        #endregion
    }
}
