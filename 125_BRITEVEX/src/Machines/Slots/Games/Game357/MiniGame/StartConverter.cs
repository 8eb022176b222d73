/*
 * Reads the bonus start values. The first entry of the USER_CHOISE_IN_NEW_LEWEL list becomes the
 * outer index, or -1 when absent, and BONUS_ROUND becomes RoundId, or 0 when absent.
 */
using NewMinigameEngine.Core;
using BRITEVEX.Machines.MiniGames.Infra;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.Machines.Slots.Games.Game357.MiniGame
{
	public class StartConverter : ServerConverter<StartDto>
	{
		public override StartDto Convert(CommonResponse response)
		{
			int roundId = 0;
			var outerIndex = -1;

			if (response.additionalValues != null)
			{
				var array = response.GetAdditionalValuesOrEmpty<int>("USER_CHOISE_IN_NEW_LEWEL");
				if (array.Length > 0)
				{
					outerIndex = array[0];
				}

				object rid;
				if (response.additionalValues.TryGetValue("BONUS_ROUND", out rid))
				{
					roundId = System.Convert.ToInt32(rid);
				}
			}

			var dto = new StartDto
			{
				OuterIndex = outerIndex,
				RoundId = roundId
			};

			return dto;
		}
	}
}
