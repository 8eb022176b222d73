/*
 * Root controller that shows the multilanguage onboarding while a stored user setting says it has
 * not been shown. On initialize it checks that flag and, if it is unset, subscribes to an arena
 * bus event. The first time that event arrives, it drops all subscriptions and runs the onboarding
 * command. Subscriptions are also dropped on dispose.
 */
using System;
using System.Collections.Generic;
using EventBus;
using EventBus.Extensions;
using SF.Common.Controllers.Infra;
using SF.Common.Settings;
using BRITEVEX.MultiLanguage.Command.Onboarding;
using Core.Utils;
using Monosyne.Ext;
using XLog;

namespace BRITEVEX.MultiLanguage.Starter.Controller
{
    internal class MultilanguageRootController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("MultilanguageRootController");
        private readonly IEventBusService _eventBusService;
        private readonly IShowMultilanguageOnboardingCommand _showMultilanguageOnboardingCommand;
        private readonly IUserSettingsProvider _userSettingsProvider;
        /// <summary>
        /// Holds bus subscriptions so they can be disposed together. It is emptied after each
        /// disposal, so clearing it a second time does nothing.
        /// </summary>
        private List<IDisposable> _subscriptions = new List<IDisposable>();

        public MultilanguageRootController(IEventBusService eventBusService,
            IShowMultilanguageOnboardingCommand showMultilanguageOnboardingCommand,
            IUserSettingsProvider userSettingsProvider)
        {
            _eventBusService = eventBusService;
            _showMultilanguageOnboardingCommand = showMultilanguageOnboardingCommand;
            _userSettingsProvider = userSettingsProvider;
        }

        protected override void OnInitialize()
        {
            Log.Info("Multilanguage feature initialized!");

            // A missing setting counts as false, so a user with no stored value gets the
            // subscription.
            if (!_userSettingsProvider.GetProperty<bool>("MultilanguageOnboardingShown").GetValueOrDefault(false))
            {
                _subscriptions.Add(_eventBusService.SubscribeSimple(
                    "BRITEVEX.Arena",
                    "FaceliftArenaInitialized", 
                    ShowMultilanguageOnboarding));
            }
        }

        private async void ShowMultilanguageOnboarding()
        {
            // Subscriptions are cleared before the command is awaited, so a repeated arena event
            // during onboarding does not start it again.
            ClearSubscriptions();
            await _showMultilanguageOnboardingCommand.Execute();
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            ClearSubscriptions();
        }

        private void ClearSubscriptions()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }
    }
}
