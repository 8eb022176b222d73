namespace BRITEVEX.Machines.Slots.LineAllocator.DTO
{
	/// <summary>
	/// One line entry as read from configuration.
	/// </summary>
	public class LineItemConfigDTO : AbstractDTO
	{
		/// <summary>
		/// Colour used to draw this line.
		/// </summary>
		public ColorDTO color;
		/// <summary>
		/// The start point line ID;
		/// </summary>
		public string startID;
		/// <summary>
		/// The end point line ID;
		/// </summary>
		public string endID;
		/// <summary>
		/// Cells vector
		/// </summary>
		public int[] cells;
		/// <summary>
		/// With this option line can appear on multi directions (left-right,top-bottom etc.)
		/// </summary>
		public int[][] cellsMD;
	}
}
