// Stand-in for the maker's BRITEVEX.Contracts.Settings.IGamerSettings (not in the tree): the player's game settings.
using System.Collections.Generic;

namespace BRITEVEX.Contracts.Settings
{
    public interface IGamerSettings
    {
        AppSetting<bool> SoundsEnabled { get; }

        /// <summary>Whether the player's welcome bonus was collected (or can no longer be).</summary>
        AppSetting<bool> WelcomeBonusCollected { get; }

        AppSetting<bool> HasSeenWelcomeScreen { get; }

        /// <summary>The ids of the in-app posters (banners) the player has seen.</summary>
        ICollection<long> SeenUserPosters { get; }

        /// <summary>Whether the "share" checkbox of the win and completion popups starts ticked.</summary>
        AppSetting<bool> ShareCheckboxStateChecked { get; }

        /// <summary>Whether the payment page's introduction video was shown to the player.</summary>
        AppSetting<bool> FaceliftLevelUpTutorialShown { get; }

        /// <summary>Whether the screen may lock while a machine autospins (the machines' screen-lock setting).</summary>
        AppSetting<bool> ScreenLockDuringAutospin { get; }

        /// <summary>Whether the device vibrates on game events.</summary>
        AppSetting<bool> VibrationEnabled { get; }
    }
}
