using System;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.BoardGame.API.Model.Reward;

namespace BRITEVEX.BoardGame.View
{
	/// <summary>
	/// The panel above the board: the board's reward and its extra percentage, and the map (progression), info and close
	/// buttons, whose clicks subclasses pass on through the Click methods.
	/// </summary>
	public abstract class BoardTopPanel : UIControlV3
	{
		protected BoardTopPanel(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
		{
		}

		public event Action ProgressionBtnClick;
		public event Action InfoBtnClick;
		public event Action CloseButtonClick;

		public abstract void SetReward(BoardRewardCombinedModel boardRewardCombinedModel);

		public abstract void SetCoins(double coins);

		public abstract void SetPercentageBadge(int extraPercentage);

		public abstract void ButtonsOff();

		public abstract void ButtonsOn();

		protected void ClickProgressionButton() => ProgressionBtnClick?.Invoke();

		protected void ClickInfoButton() => InfoBtnClick?.Invoke();

		protected void ClickCloseButton() => CloseButtonClick?.Invoke();
	}
}
