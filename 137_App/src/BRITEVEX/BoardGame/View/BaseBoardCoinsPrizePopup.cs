using System;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.BoardGame.API.Model.Reward;

namespace BRITEVEX.BoardGame.View
{
	/// <summary>
	/// A popup showing one board reward. Its collect buttons close it, or, when someone plays the coins' fly on
	/// CollectButtonClick, leave the closing to them (the fly's end closes it).
	/// </summary>
	public abstract class BaseBoardCoinsPrizePopup : PopupV3<Unit>
	{
		protected BaseBoardCoinsPrizePopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
		{
		}

		public event Action CollectButtonClick;

		public BoardRewardModel RewardModel { get; private set; }

		public string BoardName { get; private set; }

		public bool HasSlotoCardsPrizes { get; private set; }

		/// <summary>
		/// Where the coins fly from.
		/// </summary>
		public virtual ContainerNode CoinsAnimationContainerNode => this;

		public BaseBoardCoinsPrizePopup WithRewardCell(BoardRewardModel rewardModel)
		{
			RewardModel = rewardModel;
			return this;
		}

		public BaseBoardCoinsPrizePopup WithBoardName(string boardName)
		{
			BoardName = boardName;
			return this;
		}

		/// <summary>
		/// The roll's rewards hold cards too.
		/// </summary>
		public BaseBoardCoinsPrizePopup WithSlotoCards()
		{
			HasSlotoCardsPrizes = true;
			return this;
		}

		/// <summary>
		/// One click collects: the buttons are disabled once the prize is being collected.
		/// </summary>
		protected void HandleCollectButton(ButtonNode button)
		{
			button.Clicked += () =>
			{
				if (IsClosed || button.Disabled)
					return;
				button.Disabled = true;
				if (CollectButtonClick != null)
					CollectButtonClick();
				else
					DoClose(Unit.Nothing);
			};
		}

		/// <summary>
		/// Writes the amount into the text in the format (e.g. "{0}" with 25000 gives "25,000").
		/// </summary>
		protected void ShowCoinsCounting(double amount, BitmapTextNode text, string format)
		{
			text.TextLineRenderer.Text = string.Format(format, amount.ToCommaSeparatedString());
		}
	}
}
