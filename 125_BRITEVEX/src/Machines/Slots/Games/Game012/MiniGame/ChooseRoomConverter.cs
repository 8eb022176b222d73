namespace BRITEVEX.Machines.Slots.Games.Game012.MiniGame
{
	using BRITEVEX.GameNRE.Model;
	using BRITEVEX.Machines.MiniGames.Infra;

	/// <summary>
	/// The choose room converter.
	/// </summary>
	public class ChooseRoomConverter : ServerConverter<ChooseRoomDto>
	{
		#region Public Methods and Operators

		/// <summary>
		/// The convert.
		/// </summary>
		/// <param name="response">
		/// The response.
		/// </param>
		/// <returns>
		/// The <see cref="ChooseRoomDto"/>.
		/// </returns>
		public override ChooseRoomDto Convert(CommonResponse response)
		{
			// The room choice needs no server data, so an empty DTO is returned.
			return new ChooseRoomDto();
		}
		#endregion
	}
}
