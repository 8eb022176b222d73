/*
 * Carries the reward list and board name that BoardRewardsController reads once in its
 * constructor; the board name is shown on each prize popup.
 */
using BRITEVEX.BoardGame.API.Model.Reward;
using JetBrains.Annotations;

namespace BRITEVEX.BoardGame.Controller
{
	public class BoardRewardsControllerParameters
	{
		public readonly BoardRewardsListModel BoardRewardsListModel;
		public readonly string BoardName;

		public BoardRewardsControllerParameters([NotNull] BoardRewardsListModel boardRewardsListModel, [NotNull] string boardName)
		{
			BoardRewardsListModel = boardRewardsListModel;
			BoardName = boardName;
		}
	}
}
