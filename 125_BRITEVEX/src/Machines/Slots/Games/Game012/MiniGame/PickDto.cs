namespace BRITEVEX.Machines.Slots.Games.Game012.MiniGame
{
	using NewMinigameEngine.Core;

	/// <summary>
	/// The pick dto.
	/// </summary>
	public class PickDto : DtoBase
	{
		#region Enums

		/// <summary>
		/// The pick type.
		/// </summary>
		public enum PickType
		{
			/// <summary>
			/// The win.
			/// </summary>
			Win, 

			/// <summary>
			/// The lose.
			/// </summary>
			Lose, 

			/// <summary>
			/// The big win.
			/// </summary>
			BigWin
		}
		#endregion

		#region Public Fields

		/// <summary>
		/// The selection.
		/// </summary>
		public int Selection;

		/// <summary>
		/// The pick types.
		/// </summary>
		public PickType[] PickTypes;
		#endregion
	}
}
