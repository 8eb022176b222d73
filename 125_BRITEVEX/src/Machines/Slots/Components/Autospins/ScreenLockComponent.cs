/*
 * Keeps the device screen awake during autospins unless the player's ScreenLockDuringAutospin
 * setting is on. Starting autospins applies the setting, and stopping autospins or disposing
 * clears KeepScreenOn. A change to the setting takes effect at once, but only while autospins run.
 */
using Monosyne;
using BRITEVEX.Contracts.Settings;

namespace BRITEVEX.Machines.Slots.Components.Autospins
{
    public class ScreenLockComponent : SlotComponentBase
    {
        private readonly Game _game;
        private readonly IGamerSettings _settings;
        
        public ScreenLockComponent(Game game, IGamerSettings settings)
        {
            _game = game;
            _settings = settings;
        }
        
        protected override void OnStart()
        {
            GameEnvironment.SlotState.StartAutospins += OnStartAutospins;
            GameEnvironment.SlotState.StopAutospins += OnStopAutospins;
            _settings.ScreenLockDuringAutospin.ValueChanged += ScreenLockValueChanged;
        }
        
        protected override void OnStop()
        {
            _settings.ScreenLockDuringAutospin.ValueChanged -= ScreenLockValueChanged;
        }
        
        protected override void OnDispose()
        {
            _game.Platform.GameView.KeepScreenOn = false;
        }
            
        private void OnStartAutospins()
        {
            // Setting true lets the screen lock, so KeepScreenOn becomes false; setting false
            // keeps the screen on.
            _game.Platform.GameView.KeepScreenOn = !_settings.ScreenLockDuringAutospin.Value;
        }
        
        private void OnStopAutospins()
        {
            _game.Platform.GameView.KeepScreenOn = false;
        }

        private void ScreenLockValueChanged(bool flag)
        {
            // Outside autospins a change is not applied here; the next start reads the setting
            // again.
            if (GameEnvironment.SlotState.IsAutospins)
                _game.Platform.GameView.KeepScreenOn = !flag;
        }
    }
}
