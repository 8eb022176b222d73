namespace BRITEVEX.Machines.Slots.Games.Game012.MiniGame
{
	using NewMinigameEngine.Core;

	/// <summary>
	/// The choose room dto.
	/// </summary>
	public class ChooseRoomDto : DtoBase
	{
	}
}
