/*
 * Converts between a 32-bit unsigned mask and bit positions: it lists the indexes of the set bits,
 * sets or clears one bit, and tests one bit.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Components.Utils
{
    public static class BitMaskUtils
    {
        public static IReadOnlyList<int> GetBitIndexListByIntMask(uint mask)
        {
            var resultList = new List<int>(0);
            var index = 0;
            // Scans from the lowest bit upward, so indexes come out in ascending order; for
            // example, mask 0b1010 gives [1, 3], and mask 0 gives an empty list.
            while (mask > 0)
            {
                if ((mask & 1) == 1)
                {
                    resultList.Add(index);
                }

                mask >>= 1;
                index++;
            }

            return resultList;
        }

        public static uint SetMaskBit(uint mask, int index, bool value)
        {
            if (!value)
            {
                // The shift is done on a signed int whose count C# masks to its low five bits, so
                // index is expected to be in 0..31.
                return (uint)(mask & ~(1 << index));
            }

            return (uint)(mask | (1 << index));
        }

        public static bool TestMaskBit(uint mask, int index)
        {
            return (uint)(mask & (1 << index)) != 0;
        }
    }
}
