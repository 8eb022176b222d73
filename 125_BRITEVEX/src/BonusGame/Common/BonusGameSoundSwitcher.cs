/*
 * Reads and flips the player's sound setting for bonus games. IsSoundsEnabled treats a missing
 * setting as off. SwitchSoundVolume inverts the stored value, applies it to the master voice at
 * full or zero volume, then logs the new state.
 */
using Monosyne.Audio;
using BRITEVEX.BonusGame.Common.Contracts;
using BRITEVEX.Contracts.Settings;
using XLog;

namespace BRITEVEX.BonusGame.Common
{
    public class BonusGameSoundSwitcher : IBonusGameSoundSwitcher
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BonusGameSoundSwitcher));

        private readonly Monosyne.Game _game;
        private readonly IGamerSettings _gamerSettings;

        public BonusGameSoundSwitcher(Monosyne.Game game, IGamerSettings gamerSettings)
        {
            _game = game;
            _gamerSettings = gamerSettings;
        }

        public bool IsSoundsEnabled()
        {
            return _gamerSettings.SoundsEnabled.HasValue && _gamerSettings.SoundsEnabled.Value;
        }

        public void SwitchSoundVolume()
        {
            _gamerSettings.SoundsEnabled.Value = !_gamerSettings.SoundsEnabled.Value;
            // Volume follows the new setting, so toggling from on to off gives 0 and back again
            // gives 1.
            _game.Platform.AudioDevice.MasteringVoice.Volume = _gamerSettings.SoundsEnabled.Value ? 1f : 0f;

            Log.Trace($"Game sound was turned {(_gamerSettings.SoundsEnabled.Value ? "on" : "off")}");
        }
    }
}
