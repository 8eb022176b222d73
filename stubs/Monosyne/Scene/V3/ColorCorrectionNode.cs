// Stand-in for the Monosyne engine's color correction node: a container whose children are drawn with its color
// correction (nothing is drawn here; the correction is kept for callers to read back).
namespace Monosyne.Scene.V3
{
    public class ColorCorrectionNode : RenderStatesNode
    {
        public ColorCorrectionNode(Game game) : base(game)
        {
        }

        public ColorCorrectionNode(Game game, int drawOrder) : base(game, drawOrder)
        {
        }

        public ColorCorrectionModel ColorCorrectionModel { get; } = new ColorCorrectionModel();
    }
}
