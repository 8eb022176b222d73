// Stand-in for the Monosyne engine's color correction of a node: the color offset added to what the node draws.
namespace Monosyne.Scene.V3
{
    public class ColorCorrectionModel
    {
        public ColorF ColorOffset { get; set; }

        /// <summary>How much colour is kept (1: all, 0: grey), drawn through a Saturation effect (only kept).</summary>
        public float Saturation { get; set; } = 1f;

        /// <summary>The color offset as drawn (a model of its own, with no parent: its own offset).</summary>
        public ColorF WorldColorOffset { get; private set; }

        public void CalculateWorldParams() => WorldColorOffset = ColorOffset;
    }
}
