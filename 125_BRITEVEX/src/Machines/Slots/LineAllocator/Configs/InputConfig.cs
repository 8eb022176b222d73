namespace BRITEVEX.Machines.Slots.LineAllocator.Configs
{
	/// <summary>
	/// Settings that decide where each line starts and ends on the reels.
	/// </summary>
	public class InputConfig
	{
		/// <summary>
		/// Root node name
		/// </summary>
		public string RootName;

		/// <summary>
		/// Pattern for symbol frame ID
		/// Symbol frame should contain the number of the symbol in ID
		/// Example "CagedIcon##"
		/// </summary>
		public string FrameIDPattern;

		/// <summary>
		/// A place where lines should appear on
		/// </summary>
		public string LinesHolderID;

		/// <summary>
		/// Factor for next line from current
		/// One equals to the symbol height
		/// </summary>
		public float LineDistanceFactor;

		/// <summary>
		/// Number of reel columns
		/// </summary>
		public int ReelsColumnsCount;

		/// <summary>
		/// Number of reel rows
		/// </summary>
		public int ReelsRowsCount;

		/// <summary>
		/// Initial lines config
		/// </summary>
		public LineItemConfig[] Lines;

		/// <summary>
		/// Line offset based on symbol size on each reel
		/// </summary>
		public float[] ReelOffset;

        /// <summary>
        /// Line cell base offset on each reel
        /// </summary>
        public int[] CellOffset;

        /// <summary>
        /// With this option lines can appear on multi directions (left-right,top-bottom etc.)
        /// </summary>
        public bool IsMultiDirectional;
    }
}
