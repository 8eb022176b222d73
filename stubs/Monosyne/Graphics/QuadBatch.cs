// Stand-in for the Monosyne engine's quad batch (Monosyne.Graphics.QuadBatch): quads added for drawing (nothing is drawn
// here; the count of quads added since the batch began is kept).
namespace Monosyne.Graphics
{
    public class QuadBatch
    {
        public int QuadCount { get; private set; }

        public void BeginBatch(Texture2D texture, int capacity)
        {
            QuadCount = 0;
        }

        public void AddQuad(RectangleF projection, float x, float y, float width, float height, Vector2D origin, Matrix2D transform, Color color)
        {
            QuadCount++;
        }
    }
}
