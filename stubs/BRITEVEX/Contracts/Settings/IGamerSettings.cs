// Stand-in for the maker's BRITEVEX.Contracts.Settings.IGamerSettings (not in the tree): the player's game settings.
namespace BRITEVEX.Contracts.Settings
{
    public interface IGamerSettings
    {
        AppSetting<bool> SoundsEnabled { get; }

        /// <summary>Whether the player's welcome bonus was collected (or can no longer be).</summary>
        AppSetting<bool> WelcomeBonusCollected { get; }

        AppSetting<bool> HasSeenWelcomeScreen { get; }
    }
}
