/*
 * Defaults for the bottom line snapshot: an offset ratio of 0.6 within the range 0.3 to 0.8,
 * update order 710 for calculation and 910 for rendering, and -1 meaning no draw id.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.BottomLineSnapshot
{
    public static class DefaultValues
    {
        public const double DefaultOffsetRatio = 0.6;
        public const double MinOffsetRatio = 0.3;
        public const double MaxOffsetRatio = 0.8;

        public const int CalculateSystemUpdateOrder = 710;
        public const int RenderSystemUpdateOrder =   910;

        public const int EmptyDrawId = -1;
    }
}
