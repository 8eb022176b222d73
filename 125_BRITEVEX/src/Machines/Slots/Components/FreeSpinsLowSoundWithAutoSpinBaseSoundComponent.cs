/*
 * Limits every background-sound change of the low-sound component to free spins, so autospins no
 * longer hold, duck or restore this sound.
 */
namespace BRITEVEX.Machines.Slots.Components
{
    internal class FreeSpinsLowSoundWithAutoSpinBaseSoundComponent : FreeSpinsLowSoundComponent
    {
        protected internal override void LowSound()
        {
            ConditionalSoundPlay(base.LowSound);
        }

        protected internal override void HighSound()
        {
            ConditionalSoundPlay(base.HighSound);
        }

        /// <summary>
        /// Left empty on purpose, so autospin start and stop never call Hold or Release on the
        /// background.
        /// </summary>
        protected override void SubscribeHoldActionOnAutospins()
        {
        }

        protected override void RestoreBackgroundSound()
        {
            ConditionalSoundPlay(StartBgSound);
        }

        protected override void PlayIconSound()
        {
            ConditionalSoundPlay(EndBgSound);
        }

        /// <summary>
        /// Calls the given sound action only in free spins and does nothing otherwise.
        /// </summary>
        private void ConditionalSoundPlay(System.Action method)
        {
            if (GameEnvironment.SlotState.IsFreespins)
            {
                method();
            }
        }
    }
}
