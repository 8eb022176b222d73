/*
 * Remembers in user settings which season's completion animation was already shown. It stores that
 * season's expiration as minute-precision text and compares it against the current model's
 * expiration later.
 */
using SF.Common.Settings;
using SF.Common;
using BRITEVEX.DashPoints.API.Model;
using XLog;

namespace BRITEVEX.Dashes.Bar
{
    public class DashesBarSettings : IDashesBarSettings
    {
        public const string LastSeasonExpirationProperty = "LastSeasonExpirationWithShownAnimation";
        /// <summary>
        /// Because of minute precision, two expirations that fall within the same minute count as
        /// the same season.
        /// </summary>
        private const string DateTimeFormat = "MM/dd/yyyy HH:mm";
        
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DashesBarSettings));
        
        private readonly SettingProperty<string> _lastSeasonExpirationWithShownAnimation;

        public DashesBarSettings(IUserSettingsProvider provider)
        {
            // A fresh profile holds no formatted timestamp, so the animation reads as not shown
            // until the first save.
            _lastSeasonExpirationWithShownAnimation = provider.GetProperty(LastSeasonExpirationProperty, string.Empty);
        }

        public void MarkCompleteAnimationAsShown(DashPointsStateModel model)
        {
            var timestamp = model.Expiration.ToString(DateTimeFormat);
            Log.Info($"Saving as complete shown with timestamp {timestamp}");
            // Only one season is kept, so marking a newer season replaces the older mark.
            _lastSeasonExpirationWithShownAnimation.Value = timestamp;
        }

        public bool IsCompleteAnimationShown(DashPointsStateModel model)
        {
            var timestamp = model.Expiration.ToString(DateTimeFormat);
            var savedTimestamp = _lastSeasonExpirationWithShownAnimation.GetValueOrDefault(string.Empty);
            Log.Info($"Timestamp saved previously {savedTimestamp} and current model timestamp {timestamp}");
            return savedTimestamp == timestamp;
        }
    }
}
