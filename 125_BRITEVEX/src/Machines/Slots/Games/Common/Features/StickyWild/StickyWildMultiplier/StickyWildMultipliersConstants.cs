/*
 * Format patterns with one slot for the multiplier; for example, formatting StaticPattern with 2
 * yields mult_x2_static.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.Features.StickyWild.StickyWildMultiplier {
    public static class StickyWildMultipliersConstants {
        public const string TransparentPattern = "mult_x{0}_transparent";
        public const string StaticPattern = "mult_x{0}_static";
        public const string AnimPattern = "mult_x{0}_anim";
    }
}
