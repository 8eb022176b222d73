/*
 * Reads auto-login options from dynamic config once, at construction, and exposes them as fixed
 * values. It also decides per user whether relogin is forced.
 */
using System;
using DynamicConfig;
using BRITEVEX.Contracts.Session;

namespace BRITEVEX.Relogin.Model
{
    public interface IAutoLoginSettings
    {
        bool ForceRelogin { get; }
        bool ShowForceReloginPopup { get; }
        TimeSpan Timeout { get; }
    }

    public class AutoLoginSettings : IAutoLoginSettings
    {
        private bool _forceRelogin;
        private bool _showForceReloginPopup;
        private TimeSpan _timeout;

        public AutoLoginSettings(IDynamicConfig dynamicConfig, IGameSession gameSession)
        {
            var forceReloginPercentage = dynamicConfig.Get<int>("auto_login:force_relogin_percent");
            // Clamps the percentage to 0..100, e.g. 150 becomes 100 and -5 becomes 0.
            forceReloginPercentage = Math.Min(100, Math.Max(0, forceReloginPercentage));
            // A non-numeric user id leaves userIdNumber at 0, so that user is forced whenever the
            // percentage is above 0.
            long.TryParse(gameSession.UserId, out var userIdNumber);
            // Buckets users by their last two digits, e.g. id 12345 gives 45 and is forced when
            // the percentage is 46 or more.
            _forceRelogin = (userIdNumber % 100) < forceReloginPercentage;
            _showForceReloginPopup = dynamicConfig.Get<bool>("auto_login:show_force_relogin_popup");
            // The config value is read as whole minutes.
            _timeout = TimeSpan.FromMinutes(dynamicConfig.Get<int>("auto_login:timeout"));
        }

        public bool ForceRelogin => _forceRelogin;
        public bool ShowForceReloginPopup => _showForceReloginPopup; 
        public TimeSpan Timeout => _timeout;
    }
}
