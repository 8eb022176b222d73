// Stand-in for the Monosyne engine's 2x2 transform matrix (rotation and scale; translation is kept apart as a
// position).
using System;

namespace Monosyne
{
    public struct Matrix2D
    {
        public float M11;
        public float M12;
        public float M21;
        public float M22;

        /// <summary>The matrix's last (lower right) entry, as the engine's a-b-c-d naming calls it: M22.</summary>
        public float D { get => M22; set => M22 = value; }

        public Matrix2D(float m11, float m12, float m21, float m22)
        {
            M11 = m11;
            M12 = m12;
            M21 = m21;
            M22 = m22;
        }

        public static Matrix2D Identity => new Matrix2D(1, 0, 0, 1);

        /// <summary>Scale, then rotate by the angle in degrees.</summary>
        public static Matrix2D CreateTransform(Vector2D scale, float angleDegrees)
        {
            var r = angleDegrees * Math.PI / 180.0;
            var cos = (float)Math.Cos(r);
            var sin = (float)Math.Sin(r);
            return new Matrix2D(cos * scale.X, -sin * scale.Y, sin * scale.X, cos * scale.Y);
        }

        /// <summary>The scale along each axis that the matrix applies (the lengths of its columns).</summary>
        public static void ExtractScale(ref Matrix2D m, ref Vector2D scale)
        {
            scale = new Vector2D((float)Math.Sqrt(m.M11 * m.M11 + m.M21 * m.M21), (float)Math.Sqrt(m.M12 * m.M12 + m.M22 * m.M22));
        }

        public static Vector2D Multiply(Matrix2D m, Vector2D v) => new Vector2D(m.M11 * v.X + m.M12 * v.Y, m.M21 * v.X + m.M22 * v.Y);

        public static Matrix2D Multiply(Matrix2D a, Matrix2D b) => new Matrix2D(
            a.M11 * b.M11 + a.M12 * b.M21, a.M11 * b.M12 + a.M12 * b.M22,
            a.M21 * b.M11 + a.M22 * b.M21, a.M21 * b.M12 + a.M22 * b.M22);

        public Matrix2D Invert()
        {
            var det = M11 * M22 - M12 * M21;
            if (det == 0)
                return Identity;
            return new Matrix2D(M22 / det, -M12 / det, -M21 / det, M11 / det);
        }
    }
}
