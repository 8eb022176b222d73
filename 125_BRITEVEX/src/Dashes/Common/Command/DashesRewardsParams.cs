/*
 * Pairs a size and a position, both fixed at construction, to pass as one value.
 */
using Monosyne;

namespace BRITEVEX.Dashes.Common.Command
{
    public class DashesRewardsParams
    {
        public readonly Size Size;
        public readonly Vector2D Position;

        public DashesRewardsParams(Size size, Vector2D position)
        {
            Size = size;
            Position = position;
        }
    }
}
