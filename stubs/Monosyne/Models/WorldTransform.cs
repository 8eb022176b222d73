// Stand-in for the Monosyne engine's world transform: a node's place, rotation and scale in world space, worked out
// by its TransformModel.
namespace Monosyne.Models
{
    public class WorldTransform
    {
        /// <summary>A field, as in the engine, so callers may pass it by reference.</summary>
        public Vector2D Position;

        /// <summary>Rotation and scale; the translation is Position.</summary>
        public Matrix2D Transform = Matrix2D.Identity;

        public Vector2D Scale { get; private set; } = Vector2D.One;

        public float Angle { get; private set; }

        internal void Set(Vector2D position, Matrix2D transform, Vector2D scale, float angle)
        {
            Position = position;
            Transform = transform;
            Scale = scale;
            Angle = angle;
        }
    }
}
