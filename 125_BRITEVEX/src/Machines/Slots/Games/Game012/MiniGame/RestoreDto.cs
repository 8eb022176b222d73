namespace BRITEVEX.Machines.Slots.Games.Game012.MiniGame
{
	using NewMinigameEngine.Core;

	/// <summary>
	/// The restore dto.
	/// </summary>
	public class RestoreDto : DtoBase
	{
		#region Public Fields

		/// <summary>
		/// The bonus room.
		/// </summary>
		public int BonusRoom;

		/// <summary>
		/// The card indexes.
		/// </summary>
		public int[] CardIndexes;

		/// <summary>
		/// The history.
		/// </summary>
		public PickDto[] History;
		#endregion
	}
}
