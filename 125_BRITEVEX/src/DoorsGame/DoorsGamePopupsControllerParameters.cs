/*
 * Immutable parameter object for a doors-game popup controller; every value is set once in the
 * constructor and exposed through a readonly field.
 */
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.DoorsGame
{
	public class DoorsGamePopupsControllerParameters
	{
		public readonly DoorsGamePopupGroup PopupModel;

		public readonly double RewardAmount;

		public readonly DoorsGamePopupType PopupType;

		public readonly IShowingBehavior<AbstractNode> ShowingBehavior;

		public readonly string AssetsKey;

		public readonly int ExtraTicketsAmount;

		/// <summary>
		/// Only the last two arguments are optional: extraTicketsAmount defaults to 0 and
		/// showingBehavior to null. The first argument is stored as PopupModel, not as a type
		/// field.
		/// </summary>
		public DoorsGamePopupsControllerParameters(DoorsGamePopupGroup type, double rewardAmount, DoorsGamePopupType popupType, string assetsKey, int extraTicketsAmount = 0, IShowingBehavior<AbstractNode> showingBehavior = null)
		{
			PopupModel = type;
			RewardAmount = rewardAmount;
			PopupType = popupType;
			AssetsKey = assetsKey;
			ExtraTicketsAmount = extraTicketsAmount;
			ShowingBehavior = showingBehavior;
		}
	}
}
