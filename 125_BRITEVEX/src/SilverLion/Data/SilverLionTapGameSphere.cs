/*
 * Sphere positions: Left is 0, Center 1, Right 2, and Unknown explicitly -1.
 */
namespace BRITEVEX.SilverLion.Data
{
    public enum SilverLionTapGameSphere
    {
        Left,
        Center,
        Right,
        Unknown = -1,
    }
}
