/*
 * Holds the progressive-state ids for regular and freespin play. Each pair of ids is packed into
 * one composite int, with the regular id in the low 16 bits and the freespin id in the high 16
 * bits. The two Extract methods reverse this packing. Each id must therefore fit in 0 to 0xFFFF.
 */
using JetBrains.Annotations;

namespace BRITEVEX.Machines.Slots.Games.Game352.Slot
{
    public class PearlIslandProgressiveStateId
    {
        public const int RegularCheckpointId = 1;
        public const int FreespinCheckpointId = 0;
        /// <summary>
        /// With a freespin id of 0, the composite is simply 1.
        /// </summary>
        public const int CompositeCheckpointId = RegularCheckpointId + (FreespinCheckpointId << 16);

        /// <summary>
        /// The regular list holds the checkpoint, small-pool and big-pool regular ids. The freespin
        /// list holds their freespin counterparts in the same order.
        /// </summary>
        public static readonly int[] RegularStateIds = new[]
                                                           {
                                                               1,
                                                               4,
                                                               5
                                                           };
        public static readonly int[] FreespinStateIds = new[]
                                                            {
                                                                0,
                                                                2,
                                                                3
                                                            };

        public const int RegularSmallCoinsPrizePoolId = 4;
        public const int FreespinSmallCoinsPrizePoolId = 2;
        /// <summary>
        /// 4 + (2 &lt;&lt; 16) = 4 + 131072 = 131076.
        /// </summary>
        public const int CompositeSmallCoinsPrizePoolId = RegularSmallCoinsPrizePoolId + (FreespinSmallCoinsPrizePoolId << 16);

        public const int RegularBigCoinsPrizePoolId = 5;
        public const int FreespinBigCoinsPrizePoolId = 3;
        /// <summary>
        /// 5 + (3 &lt;&lt; 16) = 5 + 196608 = 196613.
        /// </summary>
        public const int CompositeBigCoinsPrizePoolId = RegularBigCoinsPrizePoolId + (FreespinBigCoinsPrizePoolId << 16);

        public static int ExtractRegularStateId(int compositeId)
        {
            // Masks off the high half. For example, 131076 & 0xFFFF gives 4.
            return compositeId & 0xFFFF;
        }

        public static int ExtractFreespinStateId(int compositeId)
        {
            // The mask after the shift clears any sign bits carried down by the arithmetic shift.
            // For example, 131076 >> 16 gives 2.
            return (compositeId >> 16) & 0xFFFF;
        }
    }
}
