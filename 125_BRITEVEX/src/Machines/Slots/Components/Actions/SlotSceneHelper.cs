/*
 * Searches the scene breadth-first for a node named reels_free_spin and returns it if it is a
 * SoundPlayerNode, or else the first SoundPlayerNode found beneath it, or null when it has no
 * children.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Components.Actions
{
    public static class SlotSceneHelper
    {
        public const string RepeatedAnimName = "repeated";

        public static SoundPlayerNode GetFreeSpinsSound(ContainerNode rootScene)
        {
            AbstractNode fsSoundObj = rootScene.BfSearch<AbstractNode>("reels_free_spin");
            if (fsSoundObj is SoundPlayerNode soundObj)
            {
                return soundObj;
            }
            if (fsSoundObj.Children.Count == 0)
            {
                return null;
            }
            return fsSoundObj.FindByType<SoundPlayerNode>()[0];
        }
    }
}
