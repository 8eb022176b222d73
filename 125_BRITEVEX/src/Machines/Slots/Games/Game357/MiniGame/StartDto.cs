/*
 * Start values read by StartConverter and applied in WheelsRound.Prepare.
 */
using NewMinigameEngine.Core;

namespace BRITEVEX.Machines.Slots.Games.Game357.MiniGame
{
	public class StartDto : DtoBase
	{
		public int RoundId;

		public int OuterIndex;
	}
}
