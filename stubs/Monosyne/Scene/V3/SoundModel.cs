// Stand-in for the Monosyne engine's sound model of a sound node: the node's own volume and the volume it plays at,
// once taken together with another model's (a clone plays as the node it was made from).
namespace Monosyne.Scene.V3
{
    public class SoundModel
    {
        public float Volume { get; set; } = 1f;

        /// <summary>The volume the sound plays at: its own volume times the one it was worked out from.</summary>
        public float WorldVolume { get; private set; } = 1f;

        public void CalculateWorldParams(SoundModel parent)
        {
            WorldVolume = Volume * (parent?.WorldVolume ?? 1f);
        }
    }
}
