/*
 * Drives the upgrade-bonus popup. Its three option buttons, btn_0 to btn_2, are held in an array
 * indexed by option id, with their gemsBalance price labels in a second array. Callers set prices,
 * the flame count and which options can be bought. Clicks are wired only after the first
 * uncancelled Show, and each click plays that button's win state and raises OptionSelected with
 * its index. ShowFlamesSpentAnimation updates the count, plays a flame select animation and then
 * pauses.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Stories.Presenters.Common.Views;

namespace BRITEVEX.Stories.Views.Common
{
	[SceneResource("SlotoStories/Stories_1/Popups/Continued/upgradeBonus@.object",
		ScreenConstructor.Singleton, SceneVersion.V3)]
	[SceneResourcePathPattern("SlotoStories/Stories_{0}/Popups/Continued/upgradeBonus@.object")]
	public class StoryUpgradeBonusPopup : UIControlV3, IStoriesUpgradeBonusView, IPresenterView
	{
		private const int ButtonsCount = 3;
		/// <summary>
		/// Milliseconds to wait after the flame animation before returning to the caller.
		/// </summary>
		private const int DelayAfterFlameAnimation = 500;

		private const string GemsBalanceId = "gemsBalance";
		private const string UpState = "up";
		private const string DisableState = "dis";
		private const string ShowState = "show";
		private const string HideState = "hide";
		private const string WinState = "win";

		/// <summary>
		/// The scene root cast to ControlNode; Show and Hide post to it directly, so Scene must be
		/// a ControlNode.
		/// </summary>
		private readonly ControlNode _sceneControl;
		private readonly ButtonNode[] _buttons;
		private readonly BitmapTextNode[] _optionPriceTextNode;
		private bool _isSubscribed;
		public ButtonNode _btn_0;
		public ButtonNode _btn_1;
		public ButtonNode _btn_2;
		public ControlNode _flame;
		public RenderTargetNode _rT_chance_item;
		public RenderTargetNode _rT_flame;
		public BitmapTextNode _free_txt;
		public ControlNode _twin_1;
		public ControlNode _twin_2;
		public BitmapTextNode _txtChoice;
		public ControlNode _render_chance_item;
		public ControlNode _render_flame;
		public BitmapTextNode _btn_1gemsBalance;
		public BitmapTextNode _btn_2gemsBalance;

		public event Action Disposing = () => { };

		public event Action<int> OptionSelected = _ => { };

		public StoryUpgradeBonusPopup(
			ContainerNode rootNode,
			IHierarchicContentManager contentManager)
			: base(rootNode, contentManager)
		{
			// The arrays are filled here from _sceneObject, using the same ids that
			// InitializeComponents uses for _btn_0 to _btn_2.
			_sceneControl = Scene as ControlNode;

			_buttons = new ButtonNode[ButtonsCount];
			_optionPriceTextNode = new BitmapTextNode[ButtonsCount];
			for (var i = 0; i < ButtonsCount; i++)
			{
				_buttons[i] = _sceneObject.FindById<ButtonNode>($"btn_{i}");
				_optionPriceTextNode[i] = _buttons[i].FindById<BitmapTextNode>(GemsBalanceId);
			}
		}

		/// <summary>
		/// optionId indexes the arrays directly, so it must be 0, 1 or 2, and any other value
		/// throws. The price is written as plain digits; for example, 25 becomes "25".
		/// </summary>
		public void SetFlamesPrice(int optionId, int price)
		{
			_optionPriceTextNode[optionId].TextRenderer.Text = price.ToString();
		}

		public void SetFlamesAmount(int flamesAmount)
		{
			_txtChoice.TextRenderer.Text = flamesAmount.ToString();
		}

		/// <summary>
		/// Moves the button to "up" or "dis" and sets Disabled to match, so the look and the
		/// Disabled flag agree.
		/// </summary>
		public void EnablePurchase(int optionId, bool enable)
		{
			_buttons[optionId].PostStateMachineEvent(enable ? UpState : DisableState);
			_buttons[optionId].Disabled = !enable;
		}

		/// <summary>
		/// Clears the label text rather than hiding the node; the null check covers a button that
		/// has no gemsBalance child.
		/// </summary>
		public void HidePurchaseInfo(int optionId)
		{
			if (_optionPriceTextNode[optionId] != null)
			{
				_optionPriceTextNode[optionId].TextRenderer.Text =
					string.Empty;
			}
		}

		public async Task Show(CancellationToken token)
		{
			await _sceneControl.PostStateMachineEventAsync(ShowState, token);
			// Clicks are hooked only after the show animation has finished uncancelled. The
			// handlers are added once, so a later Show does not add another set.
			if (!token.IsCancellationRequested)
				Subscribe();
		}

		public Task Hide(CancellationToken token)
		{
			return _sceneControl.PostStateMachineEventAsync(HideState, token);
		}

		/// <summary>
		/// Blocks or unblocks events on all three buttons without changing their state machine or
		/// Disabled flag.
		/// </summary>
		public void ChangeButtonActivity(bool isActive)
		{
			for (var i = 0; i < ButtonsCount; i++)
			{
				_buttons[i].BlockEvents = !isActive;
			}
		}

		/// <summary>
		/// The remaining count is shown before the animation starts. The event name is built from
		/// the id: for example, 1 gives "select_1", the same event Flame_Select1 posts. The 500 ms
		/// pause is skipped if cancellation is already requested, and once started the token does
		/// not cut it short.
		/// </summary>
		public async Task ShowFlamesSpentAnimation(int selectedChoiceId, int remainingAmount,
			CancellationToken cancellationToken)
		{
			SetFlamesAmount(remainingAmount);

			await _flame.PostStateMachineEventAsync($"select_{selectedChoiceId}",
				cancellationToken);

			if (!cancellationToken.IsCancellationRequested)
				await Task.Delay(DelayAfterFlameAnimation);
		}

		/// <summary>
		/// Disposing is raised only on explicit disposal, after the base Dispose has run.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (disposing)
				Disposing();
		}

		private void Subscribe()
		{
			if (_isSubscribed)
				return;
			_isSubscribed = true;
			for (var i = 0; i < ButtonsCount; i++)
			{
				// Copies the loop variable so each handler keeps its own index. Capturing i
				// instead would give every handler the final value 3, which indexes past the
				// array.
				var index = i;
				_buttons[index].Clicked += () => { ButtonClicked(index); };
			}
		}

		/// <summary>
		/// The win state is posted before listeners hear of the choice.
		/// </summary>
		private void ButtonClicked(int index)
		{
			_buttons[index].PostStateMachineEvent(WinState);
			OptionSelected(index);
		}

		/// <summary>
		/// Each of these methods posts one named event to a node's state machine without waiting
		/// for it.
		/// </summary>
		public void Btn_0_Up()
		{
			_btn_0.PostStateMachineEvent(UpState);
		}

		public void Btn_0_Win()
		{
			_btn_0.PostStateMachineEvent(WinState);
		}

		public void Btn_1_Up()
		{
			_btn_1.PostStateMachineEvent(UpState);
		}

		public void Btn_1_Win()
		{
			_btn_1.PostStateMachineEvent(WinState);
		}

		public void Twin_1_Default()
		{
			_twin_1.PostStateMachineEvent("default");
		}

		public void Twin_1_Win()
		{
			_twin_1.PostStateMachineEvent("win");
		}

		public void Btn_2_Up()
		{
			_btn_2.PostStateMachineEvent(UpState);
		}

		public void Btn_2_Win()
		{
			_btn_2.PostStateMachineEvent("win");
		}

		public void Btn_2_Dis()
		{
			_btn_2.PostStateMachineEvent("dis");
		}

		public void Twin_2_Default()
		{
			_twin_2.PostStateMachineEvent("default");
		}

		public void Twin_2_Win()
		{
			_twin_2.PostStateMachineEvent("win");
		}

		public void Flame_Default()
		{
			_flame.PostStateMachineEvent("default");
		}

		public void Flame_Select1()
		{
			_flame.PostStateMachineEvent("select_1");
		}

		public void Flame_Select2()
		{
			_flame.PostStateMachineEvent("select_2");
		}

		public void Render_chance_item_Default()
		{
			_render_chance_item.PostStateMachineEvent("default");
		}

		public void Render_chance_item_On()
		{
			_render_chance_item.PostStateMachineEvent("on");
		}

		public void Render_flame_Default()
		{
			_render_flame.PostStateMachineEvent("default");
		}

		public void Render_flame_Play()
		{
			_render_flame.PostStateMachineEvent("play");
		}

		/// <summary>
		/// Child nodes are looked up under their parents, so the parents are found first.
		/// _btn_1gemsBalance and _btn_2gemsBalance use the same gemsBalance id as the price labels
		/// in _optionPriceTextNode.
		/// </summary>
		protected override void InitializeComponents()
		{
			_btn_0 = _sceneObject.FindById<ButtonNode>("btn_0");
			_btn_1 = _sceneObject.FindById<ButtonNode>("btn_1");
			_btn_2 = _sceneObject.FindById<ButtonNode>("btn_2");
			_flame = _sceneObject.FindById<ControlNode>("flame");
			_rT_chance_item = _sceneObject.FindById<RenderTargetNode>("RT_chance_item");
			_rT_flame = _sceneObject.FindById<RenderTargetNode>("RT_flame");
			_free_txt = _btn_0.FindById<BitmapTextNode>("free_txt");
			_twin_1 = _btn_1.FindById<ControlNode>("twin_1");
			_twin_2 = _btn_2.FindById<ControlNode>("twin_2");
			_txtChoice = _flame.FindById<BitmapTextNode>("txtChoice");
			_render_chance_item = _rT_chance_item.FindById<ControlNode>("render_chance_item");
			_render_flame = _rT_flame.FindById<ControlNode>("render_flame");
			_btn_1gemsBalance = _btn_1.FindById<BitmapTextNode>(GemsBalanceId);
			_btn_2gemsBalance = _btn_2.FindById<BitmapTextNode>(GemsBalanceId);
			base.InitializeComponents();
		}
	}
}
