/*
 * Base popup for Baccarat views. It has no-op virtual hooks for the average bet and the model
 * data, plus two events that default to no-op delegates. CoinAnimation plays a fixed sequence:
 * show the coin add, switch the coin change and progress bar, play the character's reaction, then
 * return the character to idle. After each await, the close token is checked, so a view that is
 * closing stops the sequence.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Content;
using SF.Common.UI;
using System.Threading.Tasks;
using BRITEVEX.Baccarat.Model;
using Monosyne.Ext;

namespace BRITEVEX.Baccarat.UI.View
{
	public class BaccaratViewBase : PopupV3<Unit>
	{
		public event Action OnMoreInfoRequested = Functions.Nothing;
		public event Action OnBackButtonClicked = Functions.Nothing;

		protected BaccaratViewBase(ContainerNode node, IHierarchicContentManager contentManager)
			: base(node, contentManager)
		{
		}

		public virtual void SetAverageBet(double bet)
		{
		}

		public virtual BaccaratViewBase WithData(BaccaratGameModel model, bool withCoinAnimation)
		{
			return this;
		}

		protected override void OnBackButton()
		{
			OnBackButtonClicked();
		}

		protected void OnBtnInfoClicked()
		{
			OnMoreInfoRequested();
		}

		protected async Task CoinAnimation(int chipsAmount, ControlNode coinAdd, ControlNode coinChange, ControlNode barEnd, ControlNode character, ProgressBarNode progressBar)
		{
			await coinAdd.PostStateMachineEventAsync("show", CloseToken);
			if (!CloseToken.IsCancellationRequested)
			{
				coinChange.PostStateMachineEvent("gold_win");
				progressBar.Numeric.Value = chipsAmount;
				// The bar-end animation is skipped only when the amount is exactly 1.
				if (chipsAmount != 1)
				{
					barEnd.PostStateMachineEvent("anim");
				}
				await character.PostStateMachineEventAsync("coin_react", CloseToken);
			}
			
			// Checked again because the token can be cancelled while the character's reaction is
			// playing.
			if (!CloseToken.IsCancellationRequested)
			{
				character.PostStateMachineEvent("idle");
			}

		}
	}
}
