/*
 * Contract for a sound node that can start and stop playback and hand itself over as a scene node.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.WheelOfStarsV2.BackgroundSound.View
{
    internal interface IWOSBackgroundSoundNode
    {
        void PlaySound();
        void StopSound();
        AbstractNode ToAbstractNode();
    }
}
