// Stand-in for the Monosyne engine's node transform: local position, scale and angle (degrees) relative to the
// parent node's transform, and the world transform worked out from the chain of parents; and the node's tint colour.
using System;

namespace Monosyne.Models
{
    public class TransformModel
    {
        [Flags]
        public enum DirtyFlags
        {
            None = 0,
            Position = 1,
            Scale = 2,
            Angle = 4,
            All = Position | Scale | Angle
        }

        public TransformModel()
        {
        }

        /// <summary>A copy of the given transform's local position, scale, angle, origin and tint.</summary>
        public TransformModel(TransformModel other)
        {
            Position = other.Position;
            Scale = other.Scale;
            Angle = other.Angle;
            Origin = other.Origin;
            Color = other.Color;
        }

        public Vector2D Position { get; set; }

        /// <summary>The local position's X.</summary>
        public float PositionX
        {
            get => Position.X;
            set => Position = new Vector2D(value, Position.Y);
        }

        /// <summary>The local position's Y.</summary>
        public float PositionY
        {
            get => Position.Y;
            set => Position = new Vector2D(Position.X, value);
        }

        public Vector2D Scale { get; set; } = Vector2D.One;

        /// <summary>The scale's X.</summary>
        public float ScaleX
        {
            get => Scale.X;
            set => Scale = new Vector2D(value, Scale.Y);
        }

        /// <summary>The scale's Y.</summary>
        public float ScaleY
        {
            get => Scale.Y;
            set => Scale = new Vector2D(Scale.X, value);
        }

        public float Angle { get; set; }

        /// <summary>The skew along X and Y, in degrees (125/Auctions' info arrows turn by it).</summary>
        public float SkewX { get; set; }

        public float SkewY { get; set; }

        /// <summary>The angle, by the name the views set it under (radians, as Angle).</summary>
        public float AngleInRadians
        {
            get => Angle;
            set => Angle = value;
        }

        /// <summary>The colour the node is tinted with (opaque white: none).</summary>
        public Color Color { get; set; } = new Color(new ColorF(1f, 1f, 1f, 1f));

        /// <summary>The colour's alpha (125/Dashes fades its gift boxes with it).</summary>
        public byte ColorA
        {
            get => Color.A;
            set => Color = new Color(Color.R, Color.G, Color.B, value);
        }

        public DirtyFlags Dirty { get; set; } = DirtyFlags.All;

        public DirtyFlags WorldDirty { get; set; } = DirtyFlags.All;

        /// <summary>The parent node's transform; null for a root.</summary>
        public TransformModel Parent { get; set; }

        public WorldTransform WorldTransform { get; } = new WorldTransform();

        /// <summary>A transform that moves, scales and turns nothing.</summary>
        public static TransformModel Identity { get; } = new TransformModel();

        /// <summary>The point of the node that its position places (its top-left: none).</summary>
        public Vector2D Origin { get; set; }

        /// <summary>Works out the world transform from the parents' current transforms.</summary>
        public void CalculateWorldParams()
        {
            Parent?.CalculateWorldParams();
            CalculateWorldParams(Parent);
        }

        /// <summary>Works out the world transform against the given parent transform, taken as already current.</summary>
        public void CalculateWorldParams(TransformModel parent)
        {
            var local = Matrix2D.CreateTransform(Scale, Angle);
            if (parent == null)
            {
                WorldTransform.Set(Position, local, Scale, Angle);
            }
            else
            {
                var pw = parent.WorldTransform;
                WorldTransform.Set(pw.Position + Matrix2D.Multiply(pw.Transform, Position), Matrix2D.Multiply(pw.Transform, local),
                    new Vector2D(pw.Scale.X * Scale.X, pw.Scale.Y * Scale.Y), pw.Angle + Angle);
            }
            Dirty = DirtyFlags.None;
            WorldDirty = DirtyFlags.None;
        }

        /// <summary>A world point in this transform's own space.</summary>
        public Vector2D InvertTransformVector(ref Vector2D worldPosition)
        {
            CalculateWorldParams();
            return Matrix2D.Multiply(WorldTransform.Transform.Invert(), worldPosition - WorldTransform.Position);
        }

        /// <summary>The same, the point given by value.</summary>
        public Vector2D InvertTransformVector(Vector2D worldPosition) => InvertTransformVector(ref worldPosition);

        /// <summary>The same, the point given by reference.</summary>
        public Vector2D TransformVector(ref Vector2D localPosition) => TransformVector(localPosition);

        /// <summary>A point in this transform's own space, in world space.</summary>
        public Vector2D TransformVector(Vector2D localPosition)
        {
            CalculateWorldParams();
            return WorldTransform.Position + Matrix2D.Multiply(WorldTransform.Transform, localPosition);
        }
    }
}
