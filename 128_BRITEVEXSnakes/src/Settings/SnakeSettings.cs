/*
 * Adds snake-specific user settings to the board settings, read from the provider in the
 * constructor.
 */
using SF.Common;
using SF.Common.Settings;
using BRITEVEX.BoardGame.Settings;

namespace BRITEVEX.Snakes.Settings
{
    public class SnakeSettings : BoardSettings
    {
        #region Constructor

        public SnakeSettings(UserSettingsProvider provider)
            : base(provider)
        {
            SnakeMachinePanelTooltipCurrentShownCount = provider.GetProperty("SnakeMachinePanelTooltipCurrentShownCount", 0);
            // Sets the inherited property from a snake-specific key, enabled by default; the
            // tooltip count above defaults to 0.
            IsMovesReceivedPopupEnabled = provider.GetProperty("SnakeDiceReceivedAllPopupsEnabled", true);
        }

        #endregion

        #region Properties

        public SettingProperty<int> SnakeMachinePanelTooltipCurrentShownCount { get; private set; }

        #endregion
    }
}
