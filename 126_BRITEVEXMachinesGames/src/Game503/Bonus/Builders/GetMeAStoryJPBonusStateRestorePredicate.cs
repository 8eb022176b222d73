/*
 * Chooses the restore path when the response has bonus item info with at least one restoring item;
 * missing info gives false.
 */
using BRITEVEX.GameNRE.Model;
using BRITEVEX.MinigameCore.Contracts;

namespace BRITEVEX.Machines.Games.Game503.Bonus.Builders
{
	public class GetMeAStoryJPBonusStateRestorePredicate : IMiniGameStatePredicate<CommonResponse>
	{
		public bool Evaluate(CommonResponse response)
		{
			if (response.bonusItemInfo == null)
			{
				return false;
			}
			
			return response.bonusItemInfo.restoringItems != null && response.bonusItemInfo.restoringItems.Length > 0;
		}
	}
}
