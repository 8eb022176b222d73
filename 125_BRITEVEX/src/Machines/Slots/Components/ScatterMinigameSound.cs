/*
 * Looks up the four scatter minigame sounds by node id once, at construction, from the given sound
 * scene. A property stays null when its id isn't found, which is why callers check each one before
 * playing.
 */
using System.Linq;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Components
{
    internal class ScatterMinigameSound
    {
        public SoundPlayerNode ScatterClick { get; private set; }
        public SoundPlayerNode ScatterWin { get; private set; }
        public SoundPlayerNode ScatterWelcome { get; private set; }
        public SoundPlayerNode ScatterBackground { get; private set; }

        public ScatterMinigameSound(ContainerNode soundsScene)
        {
            ScatterClick = GetSoundByName(soundsScene, "scatter_item_click");
            ScatterWin = GetSoundByName(soundsScene, "scatter_item_win");
            ScatterWelcome = GetSoundByName(soundsScene, "scatter_welcome");
            ScatterBackground = GetSoundByName(soundsScene, "scatter_background");
        }

        /// <summary>
        /// Takes the first SoundPlayerNode that FindByType returns under the node with that id.
        /// </summary>
        protected SoundPlayerNode GetSoundByName(ContainerNode soundsScene, string soundName)
        {
            var soundNode = soundsScene.FindById(soundName);
            return soundNode?.FindByType<SoundPlayerNode>().First();
        }
    }
}
