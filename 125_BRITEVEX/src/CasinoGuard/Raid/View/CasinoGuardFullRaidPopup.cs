/*
 * Runs the full-raid popup scene. InitializeComponents binds the public fields to scene nodes by
 * id, and presenters drive the popup through its interfaces: they set the coin texts, the sku
 * icons and the buy-button state, and they listen to its events. OnShow raises StartAutoCloseTimer
 * and hooks both buttons. The close button, AutoClosePopup and ClosePopup all end in DoClose,
 * while the earn-honey button raises BuyClicked. A CountStarted scene event becomes StartRecount,
 * visual states change by posting named events to node state machines, and Dispose raises
 * Disposing before unhooking the buttons.
 */
namespace BRITEVEX.CasinoGuard.Raid.View
{
	using System;
	using System.Collections.Generic;

	using Monosyne;
	using Monosyne.Content;
	using Monosyne.Ext;
	using Monosyne.Scene.V3;
	using Monosyne.Scene.V3.Animation;
	using Monosyne.Scene.V3.Fonts.Bitmap;
	using Monosyne.Scene.V3.Widgets;

	using SF.Common;
	using SF.Common.UI;

	using BRITEVEX.CasinoGuard.Booster.Presenter.Interface;
	using BRITEVEX.CasinoGuard.Raid.Presenter.Interface;
	using BRITEVEX.CasinoGuard.Utils;

	[SceneResource("CasinoGuard/Popups/Raids/sceneFullRaid@.object", ScreenConstructor.ReturnsInstance)]
	public class CasinoGuardFullRaidPopup : PopupV3<Unit>,
															ICasinoGuardFullRaidPopup,
															Utils.AutoClosePresenter.ICasinoGuardAutoCloseablePopup,
															Utils.CoinsRecountPresenter.ICasinoGuardCoinsRecountView,
															ICasinoGuardBuyBoosterView
	{
		/// <summary>
		/// Passes through the base Game so that presenters holding only the view interfaces can
		/// reach it.
		/// </summary>
		public Game GameContainer { get { return Game; } }

		#region Init
		public ControlNode _fullRaid;
		public BitmapTextNode _txtCurrentStash;
		public BitmapTextNode _txtWakeUp;
		public ButtonNode _btnClose;
		public ButtonNode _btnEarnHoney;
		public ControlNode _bear;
		public ControlNode _mole;
		public ControlNode _rewardType;
		public ControlNode _leftRewardType;
		public ControlNode _smoke;
		public ContainerNode _placeStolePrize;
		public BitmapTextNode _txtFasterHoney;
		public BitmapTextNode _txtCoinsPrize;
		public ContainerNode _skusPlace;
		public BitmapTextNode _txtCoinsLeft;
		public ContainerNode _leftSkusPlace;

		/// <summary>
		/// Every event starts with an empty handler, so raising it with no subscribers never throws
		/// a null reference.
		/// </summary>
		public event Action Disposing = () => {};

		public event Action BuyClicked = () => { };

		public event Action StartAutoCloseTimer = () => { };
		public event Action StartRecount = () => { };

		public CasinoGuardFullRaidPopup(ContainerNode node, IHierarchicContentManager contentManager)
			: base(node, contentManager)
		{
			// Routes the scene's CountStarted event to OnCountStarted, which raises StartRecount.
			// _fullRaid must already be assigned at this point, or this line throws.
			_fullRaid.EventFilters.Add(new EventFilterByEventName("CountStarted", OnCountStarted));
		}

		protected override void InitializeComponents()
		{
			// Every other node is found under fullRaid or one of its children, so the lookups keep
			// a parent-before-child order: fullRaid first, then btnEarnHoney, rewardType and
			// leftRewardType before the text and sku nodes inside them.
			_fullRaid = _sceneObject.FindById<ControlNode>("fullRaid");
			_txtCurrentStash = _fullRaid.FindById<BitmapTextNode>("txtCurrentStash");
			_txtWakeUp = _fullRaid.FindById<BitmapTextNode>("txtWakeUp");
			_btnClose = _fullRaid.FindById<ButtonNode>("btnClose");
			_btnEarnHoney = _fullRaid.FindById<ButtonNode>("btnEarnHoney");
			_bear = _fullRaid.FindById<ControlNode>("bear");
			_mole = _fullRaid.FindById<ControlNode>("mole");
			_rewardType = _fullRaid.FindById<ControlNode>("rewardType");
			_leftRewardType = _fullRaid.FindById<ControlNode>("leftRewardType");
			_smoke = _fullRaid.FindById<ControlNode>("smoke");
			_placeStolePrize = _fullRaid.FindById<ContainerNode>("placeStolePrize");
			_txtFasterHoney = _btnEarnHoney.FindById<BitmapTextNode>("txtFasterHoney");
			_txtCoinsPrize = _rewardType.FindById<BitmapTextNode>("txtCoinsPrize");
			_skusPlace = _rewardType.FindById<ContainerNode>("skusPlace");
			_txtCoinsLeft = _leftRewardType.FindById<BitmapTextNode>("txtCoinsLeft");
			_leftSkusPlace = _leftRewardType.FindById<ContainerNode>("leftSkusPlace");

			base.InitializeComponents();
		}
		#endregion

		public override void OnShow()
		{
			// The auto-close timer starts before the buttons are hooked, so the popup can close by
			// timeout even if the user never clicks.
			StartAutoCloseTimer.Invoke();
			_btnClose.Clicked += OnCloseClicked;
			_btnEarnHoney.Clicked += OnEarnHoneyClicked;
		}

		public void SetWasCoins(string text)
		{
			_txtCoinsPrize.TextRenderer.Text = text;
		}

		public void SetCoinsAmount(double coins)
		{
			_txtCoinsLeft.TextRenderer.Text = coins.GetCoinsText();
		}

		public void AddStolenSkuIcons(List<AbstractNode> skuIcons)
		{
			_placeStolePrize.AddSkuIconsToContainer(skuIcons);
		}

		/// <summary>
		/// The state follows the icon count. With two icons the node gets "coinsAndSKUs", and with
		/// an empty list it gets "coins", so the coins-only layout shows no empty sku area.
		/// </summary>
		public void AddBeforeRewardsSkuIcons(List<AbstractNode> skuIcons)
		{
			_skusPlace.AddSkuIconsToContainer(skuIcons);

			if (skuIcons.Count > 0)
				RewardType_CoinsAndSKUs();
			else
				RewardType_Coins();
		}

		/// <summary>
		/// Same rule as AddBeforeRewardsSkuIcons, applied to the after-raid leftRewardType node and
		/// its container.
		/// </summary>
		public void AddAfterRaidSkuIcons(List<AbstractNode> skuIcons)
		{
			_leftSkusPlace.AddSkuIconsToContainer(skuIcons);

			if (skuIcons.Count > 0)
				LeftRewardType_CoinsAndSKUs();
			else
				LeftRewardType_Coins();
		}

		public void AutoClosePopup()
		{
			ClosePopup();
		}

		/// <summary>
		/// The empty override means back presses take no action here. The popup closes through the
		/// close button or the auto-close path.
		/// </summary>
		protected override void OnBackButton()
		{

		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			if (disposing)
			{
				// Disposing is raised before the buttons are unhooked. Removing a handler that
				// ClosePopup already removed is harmless in C#.
				Disposing();

				_btnClose.Clicked -= OnCloseClicked;
				_btnEarnHoney.Clicked -= OnEarnHoneyClicked;
			}
		}

		#region Callbacks
		private void OnCloseClicked()
		{
			ClosePopup();
		}

		private void OnEarnHoneyClicked()
		{
			BuyClicked();
		}
		#endregion

		public void ClosePopup()
		{
			// Unhooking before DoClose means further close clicks during the closing animation do
			// not call DoClose again. The earn-honey handler stays attached until Dispose.
			_btnClose.Clicked -= OnCloseClicked;
			DoClose(Unit.Nothing);
		}

		private void OnCountStarted()
		{
			StartRecount();
		}

		/// <summary>
		/// HideBuyButton and ShowBoosterActive both post "empty", so the button looks the same in
		/// both cases.
		/// </summary>
		public void HideBuyButton()
		{
			BtnEarnHoney_Empty();
		}

		public void ShowBoosterActive()
		{
			BtnEarnHoney_Empty();
		}

		public void ShowBuyButton()
		{
			BtnEarnHoney_Up();
		}

		public void SetCost(double cost)
		{
			// double.ToString uses the current culture, so 1.5 can appear as "1.5" or "1,5".
			_txtFasterHoney.TextRenderer.Text = cost.ToString();
		}

		public void SetSpinCount(int count)
		{
		}

		#region AutoGenerated
		/// <summary>
		/// Each wrapper posts a fixed event name to its node's state machine. The names must match
		/// the states defined in the scene file.
		/// </summary>
		public void FullRaid_Show() { _fullRaid.PostStateMachineEvent("show"); }
		public void FullRaid_Static() { _fullRaid.PostStateMachineEvent("static"); }
		public void FullRaid_Hide() { _fullRaid.PostStateMachineEvent("hide"); }

		public void BtnClose_NoSoundHover() { _btnClose.PostStateMachineEvent("noSoundHover"); }
		public void BtnClose_YesSoundHover() { _btnClose.PostStateMachineEvent("yesSoundHover"); }
		public void BtnClose_Up() { _btnClose.PostStateMachineEvent("up"); }

		public void BtnEarnHoney_NoSoundHover() { _btnEarnHoney.PostStateMachineEvent("noSoundHover"); }
		public void BtnEarnHoney_YesSoundHover() { _btnEarnHoney.PostStateMachineEvent("yesSoundHover"); }
		public void BtnEarnHoney_Up() { _btnEarnHoney.PostStateMachineEvent("up"); }
		public void BtnEarnHoney_Empty() { _btnEarnHoney.PostStateMachineEvent("empty"); }

		public void Bear_AnimationRepeat() { _bear.PostStateMachineEvent("animation_repeat"); }
		public void Bear_Default() { _bear.PostStateMachineEvent("default"); }
		public void Bear_Animation() { _bear.PostStateMachineEvent("animation"); }

		public void Mole_MoleSneakyRepeat() { _mole.PostStateMachineEvent("Mole_Sneaky_repeat"); }
		public void Mole_Default() { _mole.PostStateMachineEvent("default"); }
		public void Mole_MoleSneaky() { _mole.PostStateMachineEvent("Mole_Sneaky"); }

		public void RewardType_Coins() { _rewardType.PostStateMachineEvent("coins"); }
		public void RewardType_CoinsAndSKUs() { _rewardType.PostStateMachineEvent("coinsAndSKUs"); }

		public void LeftRewardType_Coins() { _leftRewardType.PostStateMachineEvent("coins"); }
		public void LeftRewardType_CoinsAndSKUs() { _leftRewardType.PostStateMachineEvent("coinsAndSKUs"); }

		public void Smoke_EmptySmoke() { _smoke.PostStateMachineEvent("emptySmoke"); }
		public void Smoke_ShowSmoke() { _smoke.PostStateMachineEvent("showSmoke"); }
		#endregion
	}
}
