// Stand-in for the maker's sound switch command (BRITEVEX.Contracts.Settings.ToggleSoundSettingsCommand): flips the
// player's SoundsEnabled setting.
namespace BRITEVEX.Contracts.Settings
{
    public class ToggleSoundSettingsCommand : IToggleSoundSettingsCommand
    {
        private readonly IGamerSettings _gamerSettings;

        public ToggleSoundSettingsCommand(IGamerSettings gamerSettings)
        {
            _gamerSettings = gamerSettings;
        }

        public void Execute() => _gamerSettings.SoundsEnabled.Value = !_gamerSettings.SoundsEnabled.Value;
    }
}
