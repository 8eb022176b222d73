/*
 * Builds the regular-spin reel sound model with Count start-spin sounds and moves to the next
 * sound each time the reels stop, so consecutive spins rotate their start sound.
 */
using ReelsEngine;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Components.Sounds
{
    public class NSoundsReelSoundModelComponent : ReelSoundModelComponent
    {
        const string SpinSoundNamePattern = "reels_spin_{0}";

        NSoundsReelSoundModel _regularSpinSoundModel;
        /// <summary>
        /// Must be set before the sound model is created. With the default of 2, the scene needs
        /// "reels_spin_0" and "reels_spin_1".
        /// </summary>
        public int Count = 2;
        protected override IReelSoundModel CreateRegularSpinSoundModel(ContainerNode soundScene)
        {
            var stops = GetReelStopSounds(soundScene, GameEnvironment.ReelConfig.ReelCount, ReelSpinsStopSound);
            var starts = new SoundPlayerNode[Count];
            for (int i = 0; i < Count; i++)
            {
                starts[i] = GetSoundByName(soundScene, string.Format(SpinSoundNamePattern, i));
            }
            var win = GetWinSound(soundScene, GeneralWinSound);
            var an = GetAnticipatorSounds(soundScene);
            var speedUp = GetSpeedUpSound(soundScene);

            _regularSpinSoundModel = new NSoundsReelSoundModel(stops, starts, win, an, speedUp);
            return _regularSpinSoundModel;
        }

        protected override void OnStart()
        {
            base.OnStart();
            GameEnvironment.ReelEngine.SlotsStoped += OnSlotStoped;
        }

        protected override void OnStop()
        {
            GameEnvironment.ReelEngine.SlotsStoped -= OnSlotStoped;
            base.OnStop();
        }

        /// <summary>
        /// Relies on CreateRegularSpinSoundModel having run, because it uses the model stored
        /// there.
        /// </summary>
        private void OnSlotStoped()
        {
            _regularSpinSoundModel.SwitchSound();
        }

    }
}
