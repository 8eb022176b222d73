/*
 * Builds one anticipator sound per slot column by name lookup in the sound scene, shifting the
 * suffix down by one, so column 3 gets anticipator_scatter_2.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Games.Game374.Slot
{
    internal class MedusaReelSoundModelComponent : ReelSoundModelComponent
    {
        protected override SoundPlayerNode[] GetAnticipatorSounds(ContainerNode soundScene)
        {
            var count = Params.SlotColumns;
            var result = new SoundPlayerNode[count];
            for (int i = 0; i < count; i++)
            {
                result[i] = GetSoundByName(soundScene, string.Format("anticipator_scatter_{0}", i - 1));
            }

            return result;
        }
    }
}
