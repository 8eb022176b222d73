// Stand-in for the Monosyne engine's quad batch (Monosyne.Graphics.QuadBatch): quads added for drawing (nothing is drawn
// here; the count of quads added since the batch began is kept).
namespace Monosyne.Graphics
{
    public class QuadBatch
    {
        public int QuadCount { get; private set; }

        public void BeginBatch(Texture2D texture, int capacity = 0)
        {
            QuadCount = 0;
        }

        /// <summary>Adds the quads of the vertices given (four a quad), placed by the position, offset and transform, tinted
        /// by the colour.</summary>
        public void AddQuads(Primitives.PolylineVertex[] vertices, int quadCount, ref Vector2D position, ref Vector2D offset,
            ref Matrix2D transform, ref Color color)
        {
            QuadCount += quadCount;
        }

        public void AddQuad(RectangleF projection, float x, float y, float width, float height, Vector2D origin, Matrix2D transform, Color color)
        {
            QuadCount++;
        }
    }
}
