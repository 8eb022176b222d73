/*
 * Turns on the UseRegularAppSecret app setting once the user's level passes a cap read from
 * dynamic config. This happens either at start, if the user is already past the cap, or on the
 * first level-up event that crosses it. The controller only subscribes to level-up events while
 * the setting is off and the user is at or below the cap, and it releases that subscription when
 * the setting flips or the controller stops.
 */
#region Using Directives

using System;
using DynamicConfig;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.Contracts.UserInfo;
using EventBus;
using EventBus.Extensions;

#endregion

namespace BRITEVEX.Ftue.Controller
{
    public class FtueAppCentreSettingController : ControllerBase
    {
        #region Fields

        private readonly IAppSettings _appSettings;
        private readonly IEventBusSubscriber _eventBusSubscriber;

        private readonly IUserInfoProvider _userInfoProvider;
        private readonly int _ftueAppCentreMaxLevel;

        private IDisposable _subscription;
        #endregion

        #region Constructor

        public FtueAppCentreSettingController(IDynamicConfig dynamicConfig, IAppSettings appSettings, IEventBusSubscriber eventBusSubscriber, IUserInfoProvider userInfoProvider)
        {
        	// If the config key can't be read, the cap falls back to 80, and a user exactly at the
        	// cap still counts as within range.
        	if (!dynamicConfig.TryGet("ftue_config:appcenter_to_level", out _ftueAppCentreMaxLevel))
        	{
        		_ftueAppCentreMaxLevel = 80;
        	}
            _appSettings = appSettings;
            _eventBusSubscriber = eventBusSubscriber;
            _userInfoProvider = userInfoProvider;
        }

        #endregion

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            // When the setting is already on, nothing is done, so this controller only ever
            // switches it from off to on.
            if (!_appSettings.UseRegularAppSecret.Value)
            {
                // Example with a cap of 80: a user at level 80 subscribes, while a user at level
                // 81 flips the setting at once.
                if (_userInfoProvider.UserLevel <= _ftueAppCentreMaxLevel)
                {
                    _subscription = _eventBusSubscriber.Subscribe<int>("BRITEVEX.Machines:LevelUp", "LevelUpFinished", OnLevelUpFinished);
                }
                else
                {
                    _appSettings.UseRegularAppSecret.Value = true;
                }
            }
        }

        private void OnLevelUpFinished(int level)
        {
            // Only a level strictly above the cap flips the setting, so with a cap of 80 the event
            // for level 81 does and the event for level 80 does not.
            if (level > _ftueAppCentreMaxLevel)
            {
                _appSettings.UseRegularAppSecret.Value = true;
                _subscription.Dispose();
                // Clearing the field makes the null-conditional dispose in OnStop skip the
                // subscription that was already released here.
                _subscription = null;
            }
        }

        protected override void OnStop()
        {
            _subscription?.Dispose();
        }

        protected override void OnDispose()
        {
        }
    }
}
