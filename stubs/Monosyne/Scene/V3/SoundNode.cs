// Stand-in for the Monosyne engine's sound node: a sound player node of a scene, its sound (by name) loaded from the
// scene's content, with its sound model (volume).
namespace Monosyne.Scene.V3
{
    public class SoundNode : SoundPlayerNode
    {
        public SoundNode(Game game, Monosyne.Content.IHierarchicContentManager contentManager) : base(game)
        {
            ContentManager = contentManager;
        }

        /// <summary>A sound node of a placeholder scene (made when a view looks it up), with no content to load from.</summary>
        public SoundNode(Game game) : this(game, null)
        {
        }

        public Monosyne.Content.IHierarchicContentManager ContentManager { get; }

        public string SoundName { get; set; }

        /// <summary>The node's audio player, as sound nodes name it.</summary>
        public Monosyne.AudioPlayers.SoundPlayer SoundPlayer => Player;

        public SoundModel SoundModel { get; } = new SoundModel();
    }
}
