/*
 * Draws coloured polylines as textured quads in a single batch. Alpha blending and a vertex-colour
 * effect are pushed around the batch, and each line is tinted by the node's colour and placed with
 * the node's world transform.
 */
namespace BRITEVEX.Machines.UI {
  using System.Collections.Generic;

  using Monosyne;
  using Monosyne.Graphics;
  using Monosyne.Graphics.Batching;
  using Monosyne.Graphics.Effects;
  using Monosyne.Graphics.Primitives;
  using Monosyne.Scene.V3;

  using global::ReelsEngine;
  using global::ReelsEngine.Lines;
  using global::BRITEVEX.ReelsEngine;

  public class LinesSceneObject : AbstractNode, IReelsLinesObject {
    /// <summary>
    /// Quad capacity reserved per line. The batch is sized from this, not from actual vertex
    /// counts.
    /// </summary>
    private const int QuadCount = 10;

    public Texture2D Texture;

    private readonly Effect _effect;

    public LinesSceneObject(Game game)
      : base(game) {
      _effect = new VertexColor(RenderSupport);

      DrawableLines = new List<ColoringLine>();
    }

    public List<ColoringLine> DrawableLines { get; set; }

    public override void Draw(RenderContext renderContext) {
      if (DrawableLines != null && DrawableLines.Count > 0) {
        renderContext.BatchStateManager.PushStates(RenderSupport.BlendStatesManager.AlphaBlend, _effect);

        QuadBatch quadBatch = renderContext.VertexBasedQuadBatch;
        // Five lines reserve 50 quads.
        quadBatch.BeginBatch(Texture, QuadCount * DrawableLines.Count);

        for (int i = 0; i < DrawableLines.Count; ++i) {
          Polyline polyline = DrawableLines[i].Line;

          // Four vertices make one quad, so a polyline with 12 vertices adds 3 quads. Leftover
          // vertices (count not a multiple of four) are ignored.
          int qCount = polyline.Vertices.Length >> 2;

          Vector2D position = TransformModel.WorldTransform.Position;
          Vector2D offset = TransformModel.Origin;
          Matrix2D transform = TransformModel.WorldTransform.Transform;
          // The node's colour multiplies the line colour, so a node fading out fades its lines
          // too.
          Color color = DrawableLines[i].Color * TransformModel.Color;

          quadBatch.AddQuads(polyline.Vertices, qCount, ref position, ref offset, ref transform, ref color);
        }

        // This pop matches the push above. Without it, blend state and effect would leak to later
        // draws.
        renderContext.BatchStateManager.PopStates();
      }
    }
  }
}
