namespace BRITEVEX.Machines.Games.Game487.Slot.CrackItAnimation.Helpers
{
    using System.Collections.Generic;
    using System.Linq;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

    /// <summary>
    /// The class for the region model
    /// </summary>
    public class Region
    {
        public Dictionary<int, int> IconsCountByRow;

        public Dictionary<int, int> IconsCountByColumn;

        public List<IconLocation> IconLocations;

        /// <summary>
        /// The size of the region.
        /// </summary>
        public int Size => this.IconLocations.Count;

        /// <summary>
        /// The region id.
        /// </summary>
        public int RegionId { get; }

        /// <summary>
        /// The is valid
        /// </summary>
        public bool IsValid => this.IsValidRegion();

        /// <summary>
        /// The constructor to create new region with a special id.
        /// </summary>
        /// <param name="regionId">The region id.</param>
        public Region(int regionId)
        {
            this.RegionId = regionId;
            this.IconLocations = new List<IconLocation>();
            this.IconsCountByRow = new Dictionary<int, int>();
            this.IconsCountByColumn = new Dictionary<int, int>();
        }

        /// <summary>
        /// The contains icon.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="column">The column.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public bool ContainsIcon(int row, int column)
        {
            // Rows are line indexes and columns are reel indexes.
            return this.IconLocations.Any((icon => icon.LineIndex == row && icon.ReelIndex == column));
        }
        /// <summary>
        /// The get starting icon.
        /// </summary>
        /// <returns>
        /// The <see cref="IconLocation"/>.
        /// </returns>
        public IconLocation GetStartingIcon()
        {
            var icon = this.FindFirstIcon();
            if (icon == null)
            {
                int minReel = this.IconLocations.Min(i => i.ReelIndex);
                return this.IconLocations.First(i => i.ReelIndex == minReel);
            }

            return icon;
        }

        /// <summary>
        /// The find first icon.
        /// </summary>
        /// <returns>
        /// The <see cref="IconLocation"/>.
        /// </returns>
        private IconLocation FindFirstIcon()
        {
            // Scans column by column, top to bottom, so the first match is always the leftmost
            // column's topmost cell.
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    if (this.IconLocations.Any((icon => icon.LineIndex == j && icon.ReelIndex == i)))
                    {
                        return this.IconLocations.First((icon => icon.LineIndex == j && icon.ReelIndex == i));
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The add icon.
        /// </summary>
        /// <param name="column">The column.</param>
        /// <param name="row">The row.</param>
        public void AddIcon(int column, int row)
        {
            // Stored with the same leading 1 as the generator's own icon locations, so equality
            // lookups line up.
            this.IconLocations.Add(new IconLocation(1, column, row));
        }

        /// <summary>
        /// The is valid region.
        /// </summary>
        /// <returns>The <see cref="bool"/>.</returns>
        public bool IsValidRegion()
        {
            // Regions of three or more cells are traced; smaller ones are left to the corner case
            // outlines.
            return this.Size >= 3;
        }
    }
}
