/*
 * Static helpers over reels held as lists of icon indexes: finding and counting icons, replacing
 * them in place, copying, converting between reel-major and line-major grids, and building spun
 * reels. The spin path runs through PrepareSpinedReels or PrepareReelsIconSpinedReels, which
 * reject a null or empty reel set, make an all-zero offset array, optionally fill it with random
 * offsets nudged by GetSymbolShift, and then rotate each reel by its offset. The class keeps no
 * state. The Replace methods change the caller's lists directly, while the Copy, To and spin
 * methods build new lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Linq.Extras;
using Monosyne;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Slots.Games.Common
{
    public static class ReelsProbe
    {
        #region icon index probes

        /// <summary>
        /// Checks if there is at least one of the given symbols on reels
        /// </summary>
        public static bool DoReelsContainSymbolWithIndex(IReadOnlyList<IReadOnlyList<int>> reels, params int[] symbolsArr)
        {
            bool hasSymbol = false;
            // The break only leaves the inner loop, so later reels are still scanned, but once set
            // the result stays true.
            for (int i = 0, reelCount = reels.Count; i < reelCount; i++)
            {
                for (int j = 0, reelIconsCount = reels[i].Count; j < reelIconsCount; j++)
                {
                    if (DoArrayContainsSymbolWithIndex(symbolsArr, reels[i][j]))
                    {
                        hasSymbol = true;
                        break;
                    }
                }
            }
            return hasSymbol;
        }

        /// <summary>
        /// Checks if symbol is present in symbols list
        /// </summary>
        public static bool DoArrayContainsSymbolWithIndex(int[] symbolsArr, int iconIndex)
        {
            for (int i = 0, length = symbolsArr.Length; i < length; i++)
            {
                if (symbolsArr[i] == iconIndex)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false when either sequence is null. Otherwise it compares every pair and stops
        /// at the first equal one, so the second sequence is enumerated again for each element of
        /// the first.
        /// </summary>
        public static bool HasIntersection(IEnumerable<int> firstArray, IEnumerable<int> secondArray)
        {
            if (firstArray != null && secondArray != null)
            {
                foreach (var element in firstArray)
                {
                    foreach (var secondElement in secondArray)
                    {
                        if (element == secondElement)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The array grows by one slot per match, so the indexes come out in ascending order. The
        /// result is an empty array, never null, when the item is absent.
        /// </summary>
        public static int[] GetOccurenceIndexes(List<int> list, int item)
        {
            int[] indexes = new int[0];
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] == item)
                {
                    Array.Resize(ref indexes, indexes.Length + 1);
                    indexes[indexes.Length - 1] = i;
                }
            }
            return indexes;
        }

        public static int GetIconOccurences(List<int> list, int iconIndex)
        {
            int occurences = 0;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] == iconIndex)
                {
                    occurences += 1;
                }
            }
            return occurences;
        }

        [Obsolete("Method is deprecated, please use LinearMatrixUtils.GetPositionFromLinearIndex instead.")]
        public static Point GetReelLine(int position, int reelCount)
        {
            var reel = position % reelCount;
            var line = position / reelCount;
            return new Point(reel, line);
        }

        [Obsolete("Method is deprecated, please use LinearMatrixUtils.GetPositionFromLinearIndex instead.")]
        public static Point GetReelLine(int position, IReelsConfig config)
        {
            return GetReelLine(position, config.ReelCount);
        }

        [Obsolete("Method is deprecated, please use LinearMatrixUtils.GetLinearIndex instead.")]
        public static int GetIconPosition(int reel, int line, IReelsConfig config)
        {
            return GetIconPosition(reel, line, config.ReelCount);
        }

        [Obsolete("Method is deprecated, please use LinearMatrixUtils.GetLinearIndex instead.")]
        public static int GetIconPosition(int reel, int line, int reelsCount)
        {
            var position = reel + line * reelsCount;
            return position;
        }

        /// <summary>
        /// Replaces all occurances of icon in reels collection with random icons
        /// </summary>
        public static void ReplaceIconWithRandomIcon(List<List<int>> reels, int iconId, int[] randomIcons, Random randomSource)
        {
            foreach (var reel in reels)
            {
                ReplaceIconWithRandomIcon(reel, iconId, randomIcons, randomSource);
            }
        }

        /// <summary>
        /// Replaces all occurances of icon in icons list with random icon
        /// </summary>
        public static void ReplaceIconWithRandomIcon(List<int> iconList, int iconId, int[] randomIcons, Random randomSource)
        {
            for (int i = 0; i < iconList.Count; i++)
            {
                if (iconList[i] == iconId)
                {
                    iconList[i] = randomIcons[randomSource.Next(randomIcons.Length)];
                }
            }
        }

        /// <summary>
        /// Replaces all occurances of icon in reels collection with unique random icons
        /// </summary>
        public static void ReplaceIconWithUniqueRandomIcon(List<List<int>> reels, int iconId, int[] randomIcons, Random randomSource)
        {
            foreach (var reel in reels)
            {
                ReplaceIconWithUniqueRandomIcon(reel, iconId, randomIcons, randomSource);
            }
        }

        /// <summary>
        /// Replaces all occurances of icon in icons list with unique random icon
        /// </summary>
        public static void ReplaceIconWithUniqueRandomIcon(List<int> iconList, int iconId, int[] randomIcons, Random randomSource)
        {
            var shuffledRandomIcons = new int[randomIcons.Length];
            Array.Copy(randomIcons, shuffledRandomIcons, randomIcons.Length);
            shuffledRandomIcons.Shuffle(randomSource);

            int index = 0;
            for (int i = 0; i < iconList.Count; i++)
            {
                if (iconList[i] == iconId)
                {
                    iconList[i] = shuffledRandomIcons[index % shuffledRandomIcons.Length];
                    index++;
                }
            }
        }

        /// <summary>
        /// Replaces all occurances of icon in reels collection with new icon
        /// </summary>
        public static void ReplaceIconWithOtherIcon(List<List<int>> reels, int iconId, int newIconId)
        {
            foreach (var reel in reels)
            {
                ReplaceIconWithOtherIcon(reel, iconId, newIconId);
            }
        }

        /// <summary>
        /// Replaces all occurances of icon in icons list with new icon
        /// </summary>
        public static void ReplaceIconWithOtherIcon(List<int> iconList, int iconId, int newIconId)
        {
            for (int i = 0; i < iconList.Count; i++)
            {
                if (iconList[i] == iconId)
                {
                    iconList[i] = newIconId;
                }
            }
        }

        /// <summary>
        /// Gets full reels copy
        /// </summary>
        public static List<List<int>> CopyReels(IReadOnlyList<IReadOnlyList<int>> reels)
        {
            var copyReels = new List<List<int>>(reels.Count);

            foreach (var reel in reels)
            {
                var copyReel = new List<int>(reel);
                copyReels.Add(copyReel);
            }

            return copyReels;
        }

        /// <summary>
        /// Get copy of reels in reel->line order
        /// </summary>
        public static List<List<int>> CopyReels(List<List<int>> reels, Size copySize)
        {
            var copyReels = new List<List<int>>(copySize.Width);

            foreach (var reel in reels)
            {
                var copyReel = new List<int>(reel.GetRange(0, copySize.Height));
                copyReels.Add(copyReel);
            }

            return copyReels;
        }

        /// <summary>
        /// Get reel->line icon indexes list from line->reel icon indexes
        /// </summary>
        public static List<List<int>> ToReelLine(List<List<int>> lineReel, int reelCount)
        {
            if (lineReel == null || lineReel.Count == 0)
            {
                return null;
            }

            var reelLine = new List<List<int>>(reelCount);
            for (int reel = 0; reel < reelCount; reel++)
            {
                var lineCount = lineReel.Count;
                var lines = new List<int>(lineCount);
                reelLine.Add(lines);
                for (int line = 0; line < lineCount; line++)
                {
                    lines.Add(lineReel[line][reel]);
                }
            }

            return reelLine;
        }

        /// <summary>
        /// Get line->reel icon indexes list from reel->line icon indexes list
        /// </summary>
        public static List<List<int>> ToLineReel(this List<List<int>> reelLine)
        {
            if (reelLine == null || reelLine.Count == 0)
            {
                return null;
            }

            var lineReels = new List<List<int>>();

            int maxReelLines = 0;
            for (int i = 0; i < reelLine.Count; i++)
            {
                maxReelLines = Math.Max(maxReelLines, reelLine[i].Count);
            }

            for (int line = 0; line < maxReelLines; line++)
            {
                var lineReel = new List<int>();
                for (int reel = 0; reel < reelLine.Count; reel++)
                {
                    if (line < reelLine[reel].Count)
                    {
                        lineReel.Add(reelLine[reel][line]);
                    }
                    else
                    {
                        var singleIconIndex = GetSingleIconIndexOf(reelLine[reel], line % reelLine[reel].Count);
                        lineReel.Add(reelLine[reel][singleIconIndex]);
                    }
                }
                lineReels.Add(lineReel);
            }
            return lineReels;
        }

        #endregion // icon index probes

        #region spined reels

        /// <summary>
        /// Only as many rows are produced as the shortest reel has icons, and each row takes the
        /// entry at that index from every reel. For example, reels of lengths 5, 4 and 6 give 4
        /// rows of 3 icons.
        /// </summary>
        public static List<List<int>> GetSpinedReels(int[][] reelsFromConfig)
        {
            int minReelLenght = reelsFromConfig.Min(r => r.Length);
            List<List<int>> reels = new List<List<int>>();

            for (int columnNumber = 0; columnNumber < minReelLenght; columnNumber++)
            {
                reels.Add(reelsFromConfig.Select(spinedReel => spinedReel[columnNumber]).ToList());
            }

            return reels;
        }

        /// <summary>
        /// The list form is converted to jagged arrays first, so the shift is applied to that
        /// converted copy.
        /// </summary>
        public static List<List<int>> PrepareSpinedReels(SlotParams parameters, List<List<int>> reels, Random randomSource = null, bool applyShift = true)
        {
            return PrepareSpinedReels(parameters, reels.Select(r => r.ToArray()).ToArray(), randomSource, applyShift);
        }

        /// <summary>
        /// The offsets start at zero, so with applyShift false each reel comes back in its source
        /// order, as a new list.
        /// </summary>
        public static List<List<int>> PrepareSpinedReels(SlotParams parameters, int[][] reels, Random randomSource = null, bool applyShift = true)
        {
            if (!ValidateReelParams(reels))
                return null;

            int[] shift = GetShift(parameters);

            if (applyShift)
                ApplyShift(reels, shift, parameters, randomSource);

            return GetSpinedReels(reels, shift);
        }

        /// <summary>
        /// The offset array has one entry per visible cell (SlotColumns * SlotRows) instead of one
        /// per column. When the shift is applied, reels is therefore read at that many indexes.
        /// </summary>
        public static List<List<int>> PrepareReelsIconSpinedReels(SlotParams parameters, List<List<int>> reels, Random randomSource = null, bool applyShift = true)
        {
            var intReels = reels.Select(r => r.ToArray()).ToArray();
            if (!ValidateReelParams(intReels))
                return null;

            int[] shift = GetReelsIconShift(parameters);

            if (applyShift)
                ApplyShift(intReels, shift, parameters, randomSource);

            return GetSpinedReels(intReels, shift);
        }

        static bool ValidateReelParams(int[][] reels)
        {
            if (reels == null || reels.Length == 0)
                return false;

            return true;
        }
        /// <summary>
        /// A fresh array of zeros with one offset per column. ApplyShift overwrites it in place,
        /// and GetSpinedReels then reads it.
        /// </summary>
        static int[] GetShift(SlotParams parameters)
        {
            return new int[parameters.SlotColumns];
        }

        static int[] GetReelsIconShift(SlotParams parameters)
        {
            return new int[parameters.SlotColumns * parameters.SlotRows];
        }

        /// <summary>
        /// The loop indexes reels by offset position, so reels needs at least as many entries as
        /// shift. Offsets are only moved by GetSymbolShift when the parameters list symbols, and a
        /// new unseeded Random is made when none is passed.
        /// </summary>
        static void ApplyShift(int[][] reels, int[] shift, SlotParams parameters, Random randomSource = null)
        {
            List<int> symbols = parameters.Symbols.Select(symbol => symbol.Index).ToList();

            Random rnd = randomSource ?? new Random();
            for (int i = 0; i < shift.Length; i++)
            {
                // Random.Next excludes its upper bound, so the shift is drawn from 0 to Length-1
                // and every offset can be picked; a reel of length 1 gives Next(0,1), which
                // returns 0.
                shift[i] = rnd.Next(0, reels[i].Length);

                if (symbols.Count > 0)
                    shift[i] = GetSymbolShift(symbols, reels[i], shift[i]);
            }
        }
        /// <summary>
        /// Each reel is rotated left by its offset, wrapping around. For example, [1,2,3,4] with
        /// offset 1 becomes [2,3,4,1]. The output keeps each reel's full length.
        /// </summary>
        static List<List<int>> GetSpinedReels(int[][] reels, int[] shift)
        {
            int columns = reels.Length;
            List<List<int>> spinedReels = new List<List<int>>(columns);

            for (int currentColumn = 0; currentColumn < columns; currentColumn++)
            {
                int spinedColumnLength = reels[currentColumn].Length;
                spinedReels.Add(new List<int>(spinedColumnLength));

                for (int position = 0; position < spinedColumnLength; position++)
                {
                    int iconIndexFromReels = (position + shift[currentColumn]) % spinedColumnLength;
                    int icon = reels[currentColumn][iconIndexFromReels];
                    spinedReels[currentColumn].Add(icon);
                }
            }

            return spinedReels;
        }

        #endregion // spined reels

        #region Single wild looking

        /// <summary>
        /// Checks if icon differs from both of its neighbours on the reel
        /// </summary>
        public static bool IsSingleIcon(this IReadOnlyList<int> reel, int index)
        {
            // Neighbours wrap around the reel, so the first icon is compared with the last. On a
            // one-icon reel, both neighbours are the icon itself, so the result is false.
            var prevIndex = (reel.Count + index - 1) % reel.Count;
            var nextIndex = (index + 1) % reel.Count;

            return reel[prevIndex] != reel[index] && reel[index] != reel[nextIndex];
        }

        /// <summary>
        /// Checks if there is at least one symbol in specified range
        /// </summary>
        public static bool DoesHaveIconsInRange(IReadOnlyList<int> reel, int index, int range, IReadOnlyList<int> icons)
        {
            // The icon at index itself is never checked. Only the range positions on each side are
            // examined, wrapping around the reel. For example, index 0 with range 2 on a 5-icon
            // reel checks positions 4 and 1, then 3 and 2.
            if (range <= 0 || icons == null)
            {
                return false;
            }

            for (int i = 1; i < range + 1; i++)
            {
                var prevIndex = (reel.Count + index - i) % reel.Count;
                var nextIndex = (index + i) % reel.Count;
                foreach (var icon in icons)
                {
                    if (reel[prevIndex] == icon || reel[nextIndex] == icon)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Searches for single icon of any type starting with initial index
        /// </summary>
        public static int GetSingleIconIndexOf(IReadOnlyList<int> reel, int index = 0)
        {
            // The search wraps from the start index back round to just before it and returns the
            // first single icon found, or -1 when no icon on the reel is single.
            for (int i = 0; i < reel.Count; i++)
            {
                int currentIndex = (index + i) % reel.Count;
                if (IsSingleIcon(reel, currentIndex))
                {
                    return currentIndex;
                }
            }

            return -1;
        }

        #endregion // Single wild looking
        /// <summary>
        /// From the random offset, it moves forward while the current icon and the one after it are
        /// equal and that icon is in the symbol list. It returns the index after the first pair
        /// that breaks this rule. For reel [7,7,2,4] with 7 listed and offset 0, the pair 7,7 is
        /// skipped, the pair 7,2 differs, and the result is 2. The fallback 0 is reached only when
        /// every pair on the reel is the same listed icon.
        /// </summary>
        static int GetSymbolShift(List<int> symbols, int[] reel, int shift)
        {
            int columnLength = reel.Length;
            for (int i = 0; i < columnLength; i++)
            {
                int iconIndexFromSource = (i + shift) % columnLength;
                int nextIconIndexFromSource = (i + shift + 1) % columnLength;

                if ((!symbols.Contains(reel[iconIndexFromSource]) && !symbols.Contains(reel[nextIconIndexFromSource]))
                    || reel[iconIndexFromSource] != reel[nextIconIndexFromSource])
                {
                    return nextIconIndexFromSource;
                }
            }
            return 0;
        }
    }
}
