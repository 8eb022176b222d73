// Stand-in for the Monosyne engine's streamed sound node (music and long background sounds): a sound node whose
// sound is streamed rather than loaded whole; there is no audio output here, so it plays as any sound node.
using Monosyne.Scene.V3;

namespace Monosyne
{
    public class StreamingNode : SoundPlayerNode
    {
        public StreamingNode(Game game) : base(game)
        {
        }
    }
}
