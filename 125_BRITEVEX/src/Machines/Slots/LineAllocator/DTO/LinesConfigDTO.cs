namespace BRITEVEX.Machines.Slots.LineAllocator.DTO
{
	/// <summary>
	/// Lines configuration as read from a file. Fields left out of the data keep their defaults.
	/// </summary>
	public class LinesConfigDTO : AbstractDTO
	{
		/// <summary>
		/// Root node name, if name is empty default name is "root"
		/// </summary>
		public string rootName = "root";

        /// <summary>
        /// File with all lines sheet data
        /// </summary>
        public string linesOutputFile;

        /// <summary>
        /// File with symbols frame bounds sheet data
        /// </summary>
        public string symbolBoundsOutputFile;

        /// <summary>
        /// File with reel bounds sheet data
        /// </summary>
        public string reelBoundsOutputFile;

        /// <summary>
        /// Factor for next line from current
        /// One equals to the symbol height
        /// </summary>
        public float lineDistanceFactor;

        /// <summary>
        /// Pattern for symbol frame ID
        /// Symbol frame should contain the number of the symbol in ID
        /// Example "CagedIcon##"
        /// </summary>
        public string frameIDPattern;

        /// <summary>
        /// A place where lines should appear on
        /// </summary>
        public string linesHolderID;

        /// <summary>
        /// Number of reel columns
        /// </summary>
        public int reelsColumnsCount;

        /// <summary>
        /// Number of reel rows
        /// </summary>
        public int reelsRowsCount;

        /// <summary>
        /// Line offset based on symbol size on each reel
        /// </summary>
        public float[] reelOffset;

        /// <summary>
        /// Line cell offset based on symbol size on each reel
        /// </summary>
        public int[] cellOffset;

        /// <summary>
        /// Initial lines config
        /// </summary>
        public LineItemConfigDTO[] lines;

        /// <summary>
        /// With this option lines can appear on multi directions (left-right,top-bottom etc.)
        /// </summary>
        public bool isMultiDirectional;
    }
}
