/*
 * Drives the board's top panel: the coin reward text, the extra-percentage badge, the slot-card
 * indication and three buttons. Clicks on those buttons are forwarded to base-class handlers,
 * which Dispose detaches again. SetReward always rewrites the coin text and then chooses between
 * two indication states. ButtonsOff and ButtonsOn switch the panel's interactive state as a pair.
 */
using ContentSystem.Scenes;
using Linq.Extras;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.BoardGame.API.Model.Reward;
using BRITEVEX.BoardGame.View;
using BRITEVEX.TextResources;

namespace BRITEVEX.Snakes.View
{
	[SceneResource("SnlGame/Board/sceneSnlBoardTopPanel@.object", ScreenConstructor.GalrorioDialogs, SceneVersion.Scene1)]
	public class SnakeBoardTopPanel : BoardTopPanel
	{
		public ControlNode _multiplierBadge;
		public ControlNode _topPanel;
		public ButtonNode _closeBtn;
		public LayeredBitmap2TextNode _percentTxt;
		public ButtonNode _progressionBtn;
		public ControlNode _slotCardsIndication;
		public RenderTargetNode _amount;
		public ButtonNode _infoBtn;
		public BitmapTextNode _amountTxt;

		public SnakeBoardTopPanel(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
		{
			_progressionBtn.Clicked += ClickProgressionButton;
			_infoBtn.Clicked += ClickInfoButton;
			_closeBtn.Clicked += ClickCloseButton;
		}

		/// <summary>
		/// The coin text is always rewritten. A null or empty slot-card package id posts
		/// "infoButton" to the indication node; any non-empty id posts "indication".
		/// </summary>
		public override void SetReward(BoardRewardCombinedModel boardRewardCombinedModel)
		{
			SetCoins(boardRewardCombinedModel.Coins);

			if (boardRewardCombinedModel.SlotoCardPackageId.IsNullOrEmpty())
			{
				SlotCardsIndication_InfoButton();
			}
			else
			{
				SlotCardsIndication_Indication();
			}
		}

		public override void SetCoins(double coins)
		{
			_amountTxt.TextLineRenderer.Text = string.Format(AppResources.Snake_TopPanel_Reward, coins.ToCommaSeparatedString());
		}

		/// <summary>
		/// Only a positive value shows the badge; for example, 25 shows it with the text "25%".
		/// Zero or a negative value hides it and leaves the previous text untouched.
		/// </summary>
		public override void SetPercentageBadge(int extraPercentage)
		{
			if (extraPercentage > 0)
			{
				MultiplierBadge_Show();
				_percentTxt.TextLineRenderer.Text = $"{extraPercentage}%";
			}
			else
			{
				MultiplierBadge_Hide();
			}
		}

		/// <summary>
		/// The progression and info buttons are disabled, while the close button is hidden instead;
		/// ButtonsOn reverses exactly these three changes.
		/// </summary>
		public override void ButtonsOff()
		{
			_progressionBtn.Disabled = true;
			_infoBtn.Disabled = true;
			_closeBtn.Visible = false;
		}

		public override void ButtonsOn()
		{
			_progressionBtn.Disabled = false;
			_infoBtn.Disabled = false;
			_closeBtn.Visible = true;
		}

		/// <summary>
		/// Detaches the same three method groups the constructor attached, so the removals match
		/// the subscriptions one for one.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_progressionBtn.Clicked -= ClickProgressionButton;
				_infoBtn.Clicked -= ClickInfoButton;
				_closeBtn.Clicked -= ClickCloseButton;
			}

			base.Dispose(disposing);
		}

		public void MultiplierBadge_Hide() =>
			_multiplierBadge.PostStateMachineEvent("Hide");

		public void MultiplierBadge_Show() =>
			_multiplierBadge.PostStateMachineEvent("Show");

		public void TopPanel_Show() =>
			_topPanel.PostStateMachineEvent("show");

		public void TopPanel_Hide() =>
			_topPanel.PostStateMachineEvent("hide");

		public void ProgressionBtn_Up() =>
			_progressionBtn.PostStateMachineEvent("up");

		public void SlotCardsIndication_Indication() =>
			_slotCardsIndication.PostStateMachineEvent("indication");

		public void SlotCardsIndication_InfoButton() =>
			_slotCardsIndication.PostStateMachineEvent("infoButton");

		public void InfoBtn_Up() =>
			_infoBtn.PostStateMachineEvent("up");

		public void CloseBtn_Up() =>
			_closeBtn.PostStateMachineEvent("up");

		/// <summary>
		/// The nesting fixes the lookup order. _percentTxt sits under _multiplierBadge, and the
		/// progression button, indication and amount sit under _topPanel. _infoBtn sits under
		/// _slotCardsIndication, and _amountTxt under _amount.
		/// </summary>
		protected override void InitializeComponents()
		{
			_multiplierBadge = _sceneObject.FindById<ControlNode>("MultiplierBadge");
			_topPanel = _sceneObject.FindById<ControlNode>("TopPanel");
			_closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
			_percentTxt = _multiplierBadge.FindById<LayeredBitmap2TextNode>("PercentTxt");
			_progressionBtn = _topPanel.FindById<ButtonNode>("ProgressionBtn");
			_slotCardsIndication = _topPanel.FindById<ControlNode>("SlotCardsIndication");
			_amount = _topPanel.FindById<RenderTargetNode>("Amount");
			_infoBtn = _slotCardsIndication.FindById<ButtonNode>("InfoBtn");
			_amountTxt = _amount.FindById<BitmapTextNode>("AmountTxt");

			base.InitializeComponents();
		}
	}
}
