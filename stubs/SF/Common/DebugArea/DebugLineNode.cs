// Stand-in for the framework's debug line (SF.Common.DebugArea.DebugLineNode): a node that marks a line between two
// points in a colour on developer builds (nothing is drawn here).
using Monosyne;
using Monosyne.Scene.V3;

namespace SF.Common.DebugArea
{
    public class DebugLineNode : AbstractNode
    {
        public DebugLineNode(Game game, Vector2D from, Vector2D to, Color color) : base(game)
        {
            From = from;
            To = to;
            Color = color;
        }

        public Vector2D From { get; }

        public Vector2D To { get; }

        public Color Color { get; }
    }
}
