using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.ReelSegmentation
{
    /// <summary>
    /// The sequence search class.
    /// </summary>
    public static class SegmentSource
    {
        /// <summary>
        /// Gets all starts, ends and lengths of sequences in the range.
        /// </summary>
        /// <typeparam name="T">
        /// Type of the element.
        /// </typeparam>
        /// <param name="source">
        /// The source.
        /// </param>
        /// <param name="sequenceValue">
        /// Value, which sequences are searching.
        /// </param>
        /// <returns>
        /// All possible sequences in list.
        /// </returns>
        public static IEnumerable<SegmentDescription> GetSequences<T>(this List<T> source, T sequenceValue)
        {
            // Yields each maximal run of the value from left to right; runs never overlap, because
            // the next search starts after the previous run's end.
            SegmentDescription sequence = Find(0, source, sequenceValue);

            while (sequence.IsValid)
            {
                yield return sequence;
                
                sequence = Find(sequence.End + 1, source, sequenceValue);
            }
        }

        /// <summary>
        /// Gets first found bounds of sequence with the given value.
        /// </summary>
        /// <param name="start">
        /// The start position.
        /// </param>
        /// <param name="source">
        /// The source collection.
        /// </param>
        /// <param name="sequenceValue">
        /// The sequence value.
        /// </param>
        /// <typeparam name="T">
        /// The type of the element.
        /// </typeparam>
        /// <returns>
        /// The sequence bounds
        /// </returns>
        public static SegmentDescription Find<T>(int start, List<T> source, T sequenceValue)
        {
            // A start outside the list gives no match instead of letting FindIndex throw.
            var firstIndex = start >= 0 && start < source.Count
                                 ? source.FindIndex(start, i => sequenceValue.Equals(i))
                                 : -1;

            var lastIndex = -1;
            var location = SegmentLocation.None;
            if (firstIndex >= 0)
            {
                // The run ends before the first differing element, or at the list's last item if
                // none differs.
                lastIndex = source.FindIndex(firstIndex + 1, i => !sequenceValue.Equals(i));
                lastIndex = lastIndex < 0 ? source.Count - 1 : lastIndex - 1;
                // Example: on a list of 5, a run at 1 to 4 is End, at 0 to 4 is Start, and at 1 to
                // 2 is Middle.
                location = CalculateLocation(firstIndex, lastIndex, source.Count);
            }

            return new SegmentDescription(firstIndex, lastIndex, location);
        }

        private static SegmentLocation CalculateLocation(int start, int end, int length)
        {
            var sequenceLocation = SegmentLocation.Middle;

            // Start is checked first, so a run covering the whole list is reported as Start.
            if (start == 0)
            {
                sequenceLocation = SegmentLocation.Start;
            }
            else if (end == length - 1)
            {
                sequenceLocation = SegmentLocation.End;
            }

            return sequenceLocation;
        }
    }
}
