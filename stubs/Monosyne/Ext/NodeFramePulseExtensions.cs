// Stand-in for the engine's node extensions (Monosyne.Ext): the frame pulse a node's animations run on (its game's).
using Monosyne.Scene.V3;

namespace Monosyne.Ext
{
    public static class NodeFramePulseExtensions
    {
        public static IFramePulse GetFramePulse(this AbstractNode node) => node.Game.FramePulse;
    }
}
