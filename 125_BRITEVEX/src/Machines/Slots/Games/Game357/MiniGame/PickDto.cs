/*
 * Result of one wheel spin, filled by PickConverter.
 */
using NewMinigameEngine.Core;

namespace BRITEVEX.Machines.Slots.Games.Game357.MiniGame
{
	public class PickDto : DtoBase
	{
		public bool ReSpin;

		public int InnerIndex;

		public int OuterIndex;
	}
}
