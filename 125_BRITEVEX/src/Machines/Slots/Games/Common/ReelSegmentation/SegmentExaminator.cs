using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.ReelSegmentation
{
    /// <summary>
    /// Examination of solid sequences-sequences.
    /// </summary>
    public class SegmentExaminator
    {
        /// <summary>
        /// Returns the beginning, end and length of the longest sequence of the same icon on the reel 
        /// </summary>
        /// <param name="tape">
        /// The reel.
        /// </param>
        /// <param name="iconIndex">
        /// Index of the icon on the reel.
        /// </param>
        /// <returns>
        /// The largest solid sequence
        /// </returns>
        public static SegmentDescription FindMaxStackedSequence(List<int> tape, int iconIndex)
        {
            // Stays Invalid, with length 0, when the icon never appears on the tape.
            var result = SegmentDescription.Invalid;
            foreach (var subSequence in tape.GetSequences(iconIndex))
            {
                // A middle run is replaced by the next run that touches an edge even if that run
                // is shorter, so edge runs win over middle runs.
                var preferLongerSequenceEvenMiddle = result.Location == SegmentLocation.Middle &&
                                                     subSequence.Location != SegmentLocation.Middle;

                // Ties keep the earlier run, since only a strictly longer run or the edge rule
                // replaces it.
                if (subSequence.Length > result.Length || preferLongerSequenceEvenMiddle)
                {
                    result = subSequence;
                }
            }

            return result;
        }

        /// <summary>
        /// Finds the longest sequence of identical icons among the icons specified in the list
        /// </summary>
        /// <param name="tape">
        /// The tape.
        /// </param>
        /// <param name="iconIds">
        /// Identification numbers of icons to be found on the tape.
        /// </param>
        /// <returns>
        /// The longest sequence of identical icons among the icons.
        /// </returns>
        public static KeyValuePair<int, SegmentDescription> FindMaxStackedSequenceOfIcons(List<int> tape, int[] iconIds)
        {
            // Key -1 with Invalid is returned when the list is empty or no icon appears at all.
            var result = new KeyValuePair<int, SegmentDescription>(-1, SegmentDescription.Invalid);

            foreach (var iconId in iconIds)
            {
                var sequence = FindMaxStackedSequence(tape, iconId);

                // Strict comparison: on equal lengths the icon listed first in iconIds is kept.
                if (sequence.Length > result.Value.Length)
                {
                    result = new KeyValuePair<int, SegmentDescription>(iconId, sequence);
                }
            }

            return result;
        }
    }
}
