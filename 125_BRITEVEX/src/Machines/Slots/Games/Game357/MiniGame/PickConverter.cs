/*
 * Turns a pick response into a PickDto. With two or more user choices, the first is the outer
 * index and the second the inner one; a single choice sets only the inner index, and none leaves
 * both at 0.
 */
using NewMinigameEngine.Core;
using BRITEVEX.Machines.MiniGames.Infra;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.Machines.Slots.Games.Game357.MiniGame
{
	public class PickConverter : ServerConverter<PickDto>
	{
		private const int ReSpinIndex = 7;

		public override PickDto Convert(CommonResponse response)
		{
			int innerIndex = 0;
			int outerIndex = 0;

			if (response.userChoices != null)
			{
				if (response.userChoices.Length > 1)
				{
					innerIndex = response.userChoices[1];
					outerIndex = response.userChoices[0];
				}
				else if (response.userChoices.Length == 1)
				{
					innerIndex = response.userChoices[0];
				}
			}

			var dto = new PickDto
			{
				InnerIndex = innerIndex,
				OuterIndex = outerIndex,
				ReSpin = innerIndex == ReSpinIndex && response.GetState() != BonusState.Closed
			};

			return dto;
		}
	}
}
