/*
 * Turns the restored icons of a spin response into border-drawing sequences. The restored flat
 * indexes mark a 3-row by 5-column grid, RegionGenerator groups that grid into regions, and each
 * region of at least three icons is outlined by a walk from icon to icon along its edge. Each
 * outer side the walk passes is recorded as a direction and icon pair. Extra frames of one to
 * three cells come from HappyLionCrackItConstants.CornerCaseData and are appended after the region
 * outlines. The walk methods share the per-region fields reset by the private
 * GenerateBorderSequence, and the grid must be filled before any walk starts.
 */
namespace BRITEVEX.Machines.Games.Game487.Slot.CrackItAnimation.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Newtonsoft.Json;
    using BRITEVEX.Machines.Games.Game487.Slot.ChainReaction;
    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
    using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

    /// <summary>
    /// The sequence of border drawing
    /// </summary>
    public class BorderSequenceGenerator
    {
        /// <summary>
        /// Grid indexed [row][column], 3 rows by 5 columns, where 1 marks a restored icon;
        /// IconHasNeighbour reads it during every walk.
        /// </summary>
        private List<List<int>> _reelIconPositions;
        private List<List<int>> _previousReelIconPositions;
        /// <summary>
        /// Outline of the region currently being walked; a fresh list is created per region, so
        /// each list added to _data stays distinct.
        /// </summary>
        private List<KeyValuePair<MatrixDirection, IconLocation>> _sequence;
        /// <summary>
        /// Icon the walk began on; ReachedEnd compares against its row and column to detect a
        /// return to the start.
        /// </summary>
        private IconLocation StartIcon;
        /// <summary>
        /// Every outline returned: region outlines first, in validRegions order, then corner-case
        /// outlines.
        /// </summary>
        private List<List<KeyValuePair<MatrixDirection, IconLocation>>> _data;
        /// <summary>
        /// Icons visited in the current walk, appended on every visit, so one icon can appear more
        /// than once; SearchBottom and AllIconsCheckedAtLeastOnce read it.
        /// </summary>
        private List<IconLocation> _checkedIconList;
        /// <summary>
        /// Number of arrivals back at StartIcon in the current walk.
        /// </summary>
        private int ReachedEndCounter;
        /// <summary>
        /// Corner-case outlines gathered by CornerCaseSequence and copied into _data by
        /// AddCornerCaseBorders.
        /// </summary>
        private List<List<KeyValuePair<MatrixDirection, IconLocation>>> _cornerCaseSequences = new List<List<KeyValuePair<MatrixDirection, IconLocation>>>();

        /// <summary>
        /// The generate border sequence.
        /// </summary>
        /// <param name="featureContext">
        /// The feature context.
        /// </param>
        /// <returns>
        /// The <see cref="IFeatureModelDto"/>.
        /// </returns>
        public IFeatureModelDto GenerateBorderSequence(IResponseFeatureContext featureContext)
        {
            // The grid is built first because every neighbour test in the walks reads it.
            this._reelIconPositions = this.GenerateReelIconPositions(featureContext.CurrentResponse);

            var rg = new RegionGenerator();
            var allRegions = rg.GetAllRegions(this._reelIconPositions);
            
            var validRegions = this.FilterRegions(allRegions);

            this._data = new List<List<KeyValuePair<MatrixDirection, IconLocation>>>();

            foreach (var region in validRegions)
            {
                // Resets the per-region state and fills _sequence; a start icon with no right or
                // bottom neighbour yields an empty list, which is still added.
                this.GenerateBorderSequence(region);
                this._data.Add(this._sequence);
            }

            // The cast throws InvalidCastException if RestoredIconsIndexes is not an object array.
            this.AddCornerCaseBorders((object[])featureContext.CurrentResponse.RestoredIconsIndexes);

            // A zero or negative RespinPassed counts as full free spins.
            var isFullFreeSpins = featureContext.CurrentResponse.Respin.RespinPassed <= 0;
            
            if (featureContext.PreviousResponse != null)
            {
                var currentResponseChipMultipliers = this.IconGroupDataFromResponse(featureContext.CurrentResponse);
                var previousResponseChipMultipliers = this.IconGroupDataFromResponse(featureContext.PreviousResponse);
                // The bomb fires only when the current response has more chip multiplier entries
                // than the previous one; an equal or smaller count gives false.
                bool shouldTriggerBomb = currentResponseChipMultipliers.Count > previousResponseChipMultipliers.Count;
                return new CrackItAnimationDto(this._data, shouldTriggerBomb, isFullFreeSpins);
            }
            
            // Without a previous response the bomb flag is always true.
            return new CrackItAnimationDto(this._data, true, isFullFreeSpins);
        }

        private List<ChainReactionChipMultiplierModel> IconGroupDataFromResponse(SpinResponseEx spinResponse)
        {
            // Takes the first ICONS_GROUPS feature state, reads the value of its first entry as
            // JSON, deserializes it into chip multiplier models and drops entries whose Multiplier
            // is -1; with no such feature state, indexing the empty array throws.
            return JsonConvert.DeserializeObject<List<ChainReactionChipMultiplierModel>>(spinResponse.FeatureStates.ByFeatureType("ICONS_GROUPS").ToArray()[0].Values.First().value.ToString()).Where((i => i.Multiplier != -1)).ToList();
        }

        private void AddCornerCaseBorders(object[] currentResponseRestoredIconsIndexes)
        {
            var restoredIndexes = new List<int>();

            foreach (var item in currentResponseRestoredIconsIndexes)
            {
                // Each boxed item is converted to int; an item that cannot be converted throws.
                restoredIndexes.Add(Convert.ToInt32(item));
            }

            restoredIndexes.Sort();

            var potentialCases = new List<List<int>>();
            foreach (var cornerCaseData in HappyLionCrackItConstants.CornerCaseData)
            {
                // A corner case applies when every index in its Value is restored and no index in
                // its Key is, so the unrestored Key cells are the ones to frame.
                if (cornerCaseData.Value.All(data => restoredIndexes.Contains(data)) && !restoredIndexes.Any(item=>cornerCaseData.Key.Contains(item)))
                {
                    potentialCases.Add(cornerCaseData.Key);
                }
            }

            foreach (var @case in potentialCases)
            {
                // Each selected Key yields at most one outline, since keys of unsupported sizes
                // are dropped inside CornerCaseSequence.
                this.CornerCaseSequence(@case);
            }

            if (this._cornerCaseSequences.Any())
            {
                foreach (var sequence in this._cornerCaseSequences)
                {
                    this._data.Add(sequence);
                }
            }
        }

        private void CornerCaseSequence(List<int> @case)
        {
            var sequence = new List<KeyValuePair<MatrixDirection, IconLocation>>();
            // Only keys of one, two or three cells have a shape; any other count returns before
            // anything is added.
            switch (@case.Count)
            {
                case 1:
                    sequence.AddRange(this.GetSequenceForOneElement(@case));
                    break;
                case 2:
                    sequence.AddRange(this.GetSequenceForTwoElements(@case));
                    break;
                case 3:
                    sequence.AddRange(this.GetSequenceForThreeElements(@case));
                    break;
                default:
                    return;
            }

            this._cornerCaseSequences.Add(sequence);
        }

        private IEnumerable<KeyValuePair<MatrixDirection, IconLocation>> GetSequenceForThreeElements(List<int> elements)
        {
            // Draws the top sides in key order, then the right side of the last cell, the bottom
            // sides in reverse, and the left side of the first cell; this closes a frame when the
            // three cells sit side by side in one row, listed left to right.
            var seq = new List<KeyValuePair<MatrixDirection, IconLocation>>();
            var icon1 = this.GetIconLocation(elements[0]);
            var icon2 = this.GetIconLocation(elements[1]);
            var icon3 = this.GetIconLocation(elements[2]);
            seq.Add(this.AddBorderToIcon(MatrixDirection.Top, icon1));
            seq.Add(this.AddBorderToIcon(MatrixDirection.Top, icon2));
            seq.Add(this.AddBorderToIcon(MatrixDirection.Top, icon3));
            seq.Add(this.AddBorderToIcon(MatrixDirection.Right, icon3));
            seq.Add(this.AddBorderToIcon(MatrixDirection.Bot, icon3));
            seq.Add(this.AddBorderToIcon(MatrixDirection.Bot, icon2));
            seq.Add(this.AddBorderToIcon(MatrixDirection.Bot, icon1));
            seq.Add(this.AddBorderToIcon(MatrixDirection.Left, icon1));
            return seq;
        }

        private IEnumerable<KeyValuePair<MatrixDirection, IconLocation>> GetSequenceForTwoElements(List<int> elements)
        {
            // The same clockwise frame for two cells. Example: Key 10, 11 gives Top 10, Top 11,
            // Right 11, Bot 11, Bot 10, Left 10.
            var seq = new List<KeyValuePair<MatrixDirection, IconLocation>>();
            var icon1 = this.GetIconLocation(elements[0]);
            var icon2 = this.GetIconLocation(elements[1]);
            seq.Add(this.AddBorderToIcon(MatrixDirection.Top, icon1));
            seq.Add(this.AddBorderToIcon(MatrixDirection.Top, icon2));
            seq.Add(this.AddBorderToIcon(MatrixDirection.Right, icon2));
            seq.Add(this.AddBorderToIcon(MatrixDirection.Bot, icon2));
            seq.Add(this.AddBorderToIcon(MatrixDirection.Bot, icon1));
            seq.Add(this.AddBorderToIcon(MatrixDirection.Left, icon1));
            return seq;
        }

        private IEnumerable<KeyValuePair<MatrixDirection, IconLocation>> GetSequenceForOneElement(List<int> elements)
        {
            // All four sides of a single cell, clockwise from the top.
            var seq = new List<KeyValuePair<MatrixDirection, IconLocation>>();
            var icon = this.GetIconLocation(elements[0]);
            seq.Add(this.AddBorderToIcon(MatrixDirection.Top, icon));
            seq.Add(this.AddBorderToIcon(MatrixDirection.Right, icon));
            seq.Add(this.AddBorderToIcon(MatrixDirection.Bot, icon));
            seq.Add(this.AddBorderToIcon(MatrixDirection.Left, icon));
            return seq;
        }

        private IconLocation GetIconLocation(int element)
        {
            // A flat index is row * 5 + column, matching GenerateReelIconPositions. Example: 12
            // gives column 2, row 2; the arguments go column then row, in the same order as
            // Region.AddIcon.
            var column = element % 5;
            var row = element / 5;
            return new IconLocation(1, column, row);
        }

        private KeyValuePair<MatrixDirection, IconLocation> AddBorderToIcon(MatrixDirection direction, IconLocation iconLocation)
        {
            return new KeyValuePair<MatrixDirection, IconLocation>(direction, iconLocation);
        }

        private List<List<int>> InitializeReelIconPositionsList()
        {
            // Three rows of five zeros, so every cell starts unmarked.
            var iconPositions = new List<List<int>>(3);
            for (var i = 0; i < 3; i++)
            {
                iconPositions.Add(Enumerable.Repeat(0, 5).ToList());
            }

            return iconPositions;
        }

        private List<List<int>> GenerateReelIconPositions(SpinResponseEx spinResponse)
        {
            var returnResult = this.InitializeReelIconPositionsList();

            foreach (var item in (object[])spinResponse.RestoredIconsIndexes)
            {
                var index = Convert.ToInt32(item);
                // Example: index 7 marks row 1, column 2. An index of 15 or more, or a negative
                // one, falls outside the grid and throws.
                returnResult[index / 5][index % 5] = 1;
            }

            return new List<List<int>>(returnResult);
        }

        private void GenerateBorderSequence(Region region)
        {
            // Region.GetStartingIcon picks the topmost icon in the leftmost column, so the walk
            // starts at a corner with no region icon above it or to its left.
            this.StartIcon = region.GetStartingIcon();
            // Per-region state must be reset here, or values left from the previous region would
            // make ReachedEnd and the visited checks misfire.
            this.ReachedEndCounter = 0;
            this._sequence = new List<KeyValuePair<MatrixDirection, IconLocation>>();
            this._checkedIconList = new List<IconLocation>();
            this.BeginSearch(region, region.GetStartingIcon());
        }

        private void BeginSearch(Region region, IconLocation icon)
        {
            // From the top-left start the outline runs clockwise: along the top when there is a
            // right neighbour, otherwise down the right side; a start with neither draws nothing.
            if (this.IconHasNeighbour(MatrixDirection.Right, region, icon))
            {
                this.AddBorder(MatrixDirection.Top, region, icon);
                this._checkedIconList.Add(icon);
                this.SearchRight(region, icon);
            }
            else if (this.IconHasNeighbour(MatrixDirection.Bot, region, icon))
            {
                this.AddBorder(MatrixDirection.Top, region, icon);
                this.AddBorder(MatrixDirection.Right, region, icon);
                this._checkedIconList.Add(icon);
                this.SearchBottom(region, icon);
            }
        }

        private void SearchBottom(Region region, IconLocation icon)
        {
            // Steps one row down; First throws if the region has no icon there.
            var currentIcon = region.IconLocations.First((i => i.LineIndex == icon.LineIndex + 1 && i.ReelIndex == icon.ReelIndex));
            this._checkedIconList.Add(currentIcon);
            // On a return to the start this branch stops, and ReachedEnd either resumes the walk
            // or closes the outline.
            if (this.ReachedEnd(region, currentIcon))
            {
                return;
            }

            // Each search tries the turn to its own left first, then straight on, then a right
            // turn, then back, so the walk hugs the outline clockwise; heading down, that order is
            // right, down, left, up.
            if (this.IconHasNeighbour(MatrixDirection.Right, region, currentIcon))
            {
                var curretRightIcon = region.IconLocations.First(i => i.LineIndex == currentIcon.LineIndex && i.ReelIndex == currentIcon.ReelIndex + 1);
                // A right neighbour that was already visited is skipped, so the walk falls through
                // to the down, left and back checks instead of re-entering passed cells.
                if (!this._checkedIconList.Contains(curretRightIcon))
                {
                    this.SearchRight(region, currentIcon);
                    return;
                }
            }

            if (this.IconHasNeighbour(MatrixDirection.Bot, region, currentIcon))
            {
                // Going straight down passes only this icon's right side; AddBorder records it
                // only if that side is an outer edge.
                this.AddBorder(MatrixDirection.Right, region, currentIcon);
                this.SearchBottom(region, currentIcon);
            }
            else if (this.IconHasNeighbour(MatrixDirection.Left, region, currentIcon))
            {
                this.AddBorder(MatrixDirection.Right, region, currentIcon);
                this.AddBorder(MatrixDirection.Bot, region, currentIcon);
                this.SearchLeft(region, currentIcon);
            }
            else
            {
                // A dead end: the right, bottom and left sides are all drawn before the walk turns
                // back up.
                this.AddBorder(MatrixDirection.Right, region, currentIcon);
                this.AddBorder(MatrixDirection.Bot, region, currentIcon);
                this.AddBorder(MatrixDirection.Left, region, currentIcon);
                this.SearchTop(region, currentIcon);
            }
        }

        private void SearchLeft(Region region, IconLocation icon)
        {
            var currentIcon = region.IconLocations.First((i => i.LineIndex == icon.LineIndex && i.ReelIndex == icon.ReelIndex - 1));
            this._checkedIconList.Add(currentIcon);
            if (this.ReachedEnd(region, currentIcon))
            {
                return;
            }

            // Heading left, the order is down, left, up, right; turning down draws nothing on this
            // icon, because its bottom borders the next icon.
            if (this.IconHasNeighbour(MatrixDirection.Bot, region, currentIcon))
            {
                this.SearchBottom(region, currentIcon);
            }
            else if (this.IconHasNeighbour(MatrixDirection.Left, region, currentIcon))
            {
                this.AddBorder(MatrixDirection.Bot, region, currentIcon);
                this.SearchLeft(region, currentIcon);
            }
            else if (this.IconHasNeighbour(MatrixDirection.Top, region, currentIcon))
            {
                this.AddBorder(MatrixDirection.Bot, region, currentIcon);
                this.AddBorder(MatrixDirection.Left, region, currentIcon);
                this.SearchTop(region, currentIcon);
            }
            else if (this.IconHasNeighbour(MatrixDirection.Right, region, currentIcon))
            {
                this.AddBorder(MatrixDirection.Bot, region, currentIcon);
                this.AddBorder(MatrixDirection.Left, region, currentIcon);
                this.AddBorder(MatrixDirection.Top, region, currentIcon);
                this.SearchRight(region, currentIcon);
            }
        }

        private void SearchRight(Region region, IconLocation icon)
        {
            var currentIcon = region.IconLocations.First((i => i.LineIndex == icon.LineIndex && i.ReelIndex == icon.ReelIndex + 1));
            this._checkedIconList.Add(currentIcon);
            if (this.ReachedEnd(region, currentIcon))
            {
                return;
            }

            // Heading right, the order is up, right, down, left; turning up draws nothing here,
            // because the top side borders the next icon.
            if (this.IconHasNeighbour(MatrixDirection.Top, region, currentIcon))
            {
                this.SearchTop(region, currentIcon);
            }
            else if (this.IconHasNeighbour(MatrixDirection.Right, region, currentIcon))
            {
                this.AddBorder(MatrixDirection.Top, region, currentIcon);
                this.SearchRight(region, currentIcon);
            }
            else if (this.IconHasNeighbour(MatrixDirection.Bot, region, currentIcon))
            {
                this.AddBorder(MatrixDirection.Top, region, currentIcon);
                this.AddBorder(MatrixDirection.Right, region, currentIcon);
                this.SearchBottom(region, currentIcon);
            }
            else if (this.IconHasNeighbour(MatrixDirection.Left, region, currentIcon))
            {
                this.AddBorder(MatrixDirection.Top, region, currentIcon);
                this.AddBorder(MatrixDirection.Right, region, currentIcon);
                this.AddBorder(MatrixDirection.Bot, region, currentIcon);
                this.SearchLeft(region, currentIcon);
            }
        }

        private void SearchTop(Region region, IconLocation icon)
        {
            var currentIcon = region.IconLocations.First((i => i.LineIndex == icon.LineIndex - 1 && i.ReelIndex == icon.ReelIndex));
            this._checkedIconList.Add(currentIcon);
            if (this.ReachedEnd(region, currentIcon))
            {
                return;
            }

            // Heading up, the order is left, up, right, down, each fallback drawing one more side
            // of this icon before moving on.
            if (this.IconHasNeighbour(MatrixDirection.Left, region, currentIcon))
            {
                this.SearchLeft(region, currentIcon);
            }
            else if (this.IconHasNeighbour(MatrixDirection.Top, region, currentIcon))
            {
                this.AddBorder(MatrixDirection.Left, region, currentIcon);
                this.SearchTop(region, currentIcon);
            }
            else if (this.IconHasNeighbour(MatrixDirection.Right, region, currentIcon))
            {
                this.AddBorder(MatrixDirection.Left, region, currentIcon);
                this.AddBorder(MatrixDirection.Top, region, currentIcon);
                this.SearchRight(region, currentIcon);
            }
            else if (this.IconHasNeighbour(MatrixDirection.Bot, region, currentIcon))
            {
                this.AddBorder(MatrixDirection.Left, region, currentIcon);
                this.AddBorder(MatrixDirection.Top, region, currentIcon);
                this.AddBorder(MatrixDirection.Right, region, currentIcon);
                this.SearchBottom(region, currentIcon);
            }
        }

        private bool ReachedEnd(Region region, IconLocation icon)
        {
            if (icon.LineIndex == this.StartIcon.LineIndex && icon.ReelIndex == this.StartIcon.ReelIndex)
            {
                // The counter starts at 0, so arrivals one to four pass and the fifth stops the
                // walk without drawing, which limits how often the walk resumes from the start.
                if (this.ReachedEndCounter > 3)
                {
                    return true;
                }

                this.ReachedEndCounter++;

                // If some region icons are still unvisited and the start has an icon below it, the
                // walk continues down from the start instead of closing; returning true still ends
                // the caller's branch.
                if (this.IconHasNeighbour(MatrixDirection.Bot, region, icon) && !this.AllIconsCheckedAtLeastOnce(region))
                {
                    this._checkedIconList.Add(icon);
                    this.SearchBottom(region, icon);
                    return true;
                }

                // Closing the outline draws the start's bottom and left sides where they are outer
                // edges; its top, and its right side when the walk first went down, were drawn in
                // BeginSearch.
                this.AddBorder(MatrixDirection.Bot, region, icon);
                this.AddBorder(MatrixDirection.Left, region, icon);
                return true;
            }

            return false;
        }

        private bool IconHasNeighbour(MatrixDirection matrixDirection, Region region, IconLocation icon)
        {
            switch (matrixDirection)
            {
                case MatrixDirection.Top:
                    // Each direction checks the grid bounds first (rows 0 to 2, columns 0 to 4),
                    // so the grid is never indexed out of range, then region membership, then the
                    // grid mark; any miss returns false.
                    if (icon.LineIndex - 1 >= 0)
                    {
                        if (region.ContainsIcon(icon.LineIndex - 1, icon.ReelIndex))
                        {
                            return this._reelIconPositions[icon.LineIndex - 1][icon.ReelIndex] == 1;
                        }
                    }

                    break;
                case MatrixDirection.Right:
                    if (icon.ReelIndex + 1 < 5)
                    {
                        if (region.ContainsIcon(icon.LineIndex, icon.ReelIndex + 1))
                        {
                            return this._reelIconPositions[icon.LineIndex][icon.ReelIndex + 1] == 1;
                        }
                    }

                    break;
                case MatrixDirection.Bot:
                    if (icon.LineIndex + 1 <= 2)
                    {
                        if (region.ContainsIcon(icon.LineIndex + 1, icon.ReelIndex))
                        {
                            return this._reelIconPositions[icon.LineIndex + 1][icon.ReelIndex] == 1;
                        }
                    }

                    break;
                case MatrixDirection.Left:
                    if (icon.ReelIndex - 1 >= 0)
                    {
                        if (region.ContainsIcon(icon.LineIndex, icon.ReelIndex - 1))
                        {
                            return this._reelIconPositions[icon.LineIndex][icon.ReelIndex - 1] == 1;
                        }
                    }

                    break;
                default:
                    return false;
            }

            return false;
        }

        private void AddBorder(MatrixDirection matrixDirection, Region region, IconLocation icon)
        {
            // A side is drawn only where no region icon lies in that direction, so sides shared
            // between two region icons never appear in the outline.
            if (!this.IconHasNeighbour(matrixDirection, region, icon))
            {
                this._sequence.Add(new KeyValuePair<MatrixDirection, IconLocation>(matrixDirection, icon));
            }
        }

        private bool AllIconsCheckedAtLeastOnce(Region region)
        {
            // Uses List.Contains, so icons are matched by IconLocation's equality; duplicates in
            // the visited list do not change the result.
            return region.IconLocations.All((icon => this._checkedIconList.Contains(icon)));
        }

        private List<Region> FilterRegions(List<Region> regions)
        {
            // Keeps regions of three or more icons, as Region.IsValidRegion decides.
            return regions.Where((r => r.IsValidRegion())).ToList();
        }
    }
}
