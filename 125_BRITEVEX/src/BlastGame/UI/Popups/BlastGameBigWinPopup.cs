/*
 * Abstract big-win popup: SetCoins stores the amount in the inherited RewardAmount, and each
 * subclass must implement how SetCoinsAmount shows it.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;

namespace BRITEVEX.BlastGame.UI.Popups
{
	public abstract class BlastGameBigWinPopup : BlastGameWinPopup
	{
		protected BlastGameBigWinPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node,
			contentManager)
		{
		}

		public void SetCoins(double amount)
		{
			RewardAmount = amount;
		}

		protected abstract override void SetCoinsAmount(double coinsAmount);
	}
}
