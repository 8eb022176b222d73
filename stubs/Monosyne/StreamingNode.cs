// Stand-in for the Monosyne engine's streamed sound node: a sound player node whose sound (by name) is streamed from
// the scene's content, with its sound model (volume).
using Monosyne.Scene.V3;

namespace Monosyne
{
    public class StreamingNode : SoundPlayerNode
    {
        public StreamingNode(Game game) : base(game)
        {
        }

        public StreamingNode(Game game, Monosyne.Content.IHierarchicContentManager contentManager) : base(game)
        {
            ContentManager = contentManager;
        }

        public Monosyne.Content.IHierarchicContentManager ContentManager { get; }

        public string SoundName { get; set; }

        /// <summary>The node's audio player, as streamed sound nodes name it.</summary>
        public Monosyne.AudioPlayers.SoundPlayer StreamingPlayer => Player;

        public SoundModel SoundModel { get; } = new SoundModel();
    }
}
