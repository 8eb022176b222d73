// Stand-in for the Monosyne engine's fade node (Monosyne.Ext.Scene.FadeNode): a full-screen dimming layer (by the
// given fade, 0 to 1, over its rectangle) that holds its children above the scene and keeps touches from the nodes below (nothing is drawn
// here).
using Monosyne.Scene.V3.Widgets;

namespace Monosyne.Ext.Scene
{
    public class FadeNode : WidgetNode
    {
        public FadeNode(Game game, float fade = 0.5f) : base(game)
        {
            Fade = fade;
        }

        public float Fade { get; set; }

        /// <summary>The area the fade covers.</summary>
        public RectangleF FadeRectangle { get; set; }

        /// <summary>Whether the layer dims what lies below it (it still holds its children when it does not).</summary>
        public bool FadeEnabled { get; set; } = true;
    }
}
