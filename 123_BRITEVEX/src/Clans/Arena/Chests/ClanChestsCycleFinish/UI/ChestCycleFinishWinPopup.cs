/*
 * Runs the clan chest cycle win popup. It binds the scene's named nodes, turns button clicks, the
 * opened signal and scene animation events into plain C# events for a presenter, and gives methods
 * that post named events to the scene's state machines. InitializeComponents looks up the nodes,
 * and the constructor body depends on that, since it reads those fields to build the six reward
 * slot views, the four upgrade sound actions and the click handlers. The header text is rebuilt
 * from the stored chest name and clan points whenever either one changes. Reward items appear in a
 * chain: starting item 0 lets each item's scene event start the next one, up to item 5.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using BRITEVEX.Clans.Arena;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Localization.Extension;
using BRITEVEX.Presenters.Presenter;
using System;
using System.Collections.Generic;

namespace BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.UI
{
	/// <summary>
	/// The attribute ties this class to the V3 scene asset it loads. Every id that
	/// InitializeComponents looks up has to exist in that scene, and every event name posted below
	/// has to match that scene's state machines.
	/// </summary>
	[SceneResource("Clans/ChestCycleReward/sceneWinPopup@.object", ScreenConstructor.NodeAndContentManager, SceneVersion.V3)]
	public class ChestCycleFinishWinPopup : PopupV3<Unit>, IChestCycleFinishWinPopup, IPresenterView
	{
		/// <summary>
		/// The body reads _additionalRewardItem*, _itemStates*, _closeBtn, _openChestBtn and
		/// _chestsHolder. It relies on InitializeComponents having filled them before this body
		/// runs; otherwise the Clicked subscriptions would fail on null nodes.
		/// </summary>
		public ChestCycleFinishWinPopup(ContainerNode node, IHierarchicContentManager contentManager, WebImageLoader webImageLoader, IPluralTextResolver textResolver) : base(node, contentManager)
		{
			// Index i of this array plays upgrade sound variant i (play0 to play3). A caller
			// picking a sound by index must stay within 0 to 3.
			SoundUpgradingChest = new Action[]
			{
				UpgradeSound_Play0,
				UpgradeSound_Play1,
				UpgradeSound_Play2,
				UpgradeSound_Play3
			};
			// Slot i pairs reward layout element i with item state machine i and icon holder i.
			// The six entries match the six item nodes, so index 0 is the first item revealed by
			// ShowSkuItem.
			SkuHolders = new ChestSkuUnitView[]
			{
				new ChestSkuUnitView(_additionalRewardItem0, _itemStates0, _itemStates0rewardIconHolder),
				new ChestSkuUnitView(_additionalRewardItem1, _itemStates1, _itemStates1rewardIconHolder),
				new ChestSkuUnitView(_additionalRewardItem2, _itemStates2, _itemStates2rewardIconHolder),
				new ChestSkuUnitView(_additionalRewardItem3, _itemStates3, _itemStates3rewardIconHolder),
				new ChestSkuUnitView(_additionalRewardItem4, _itemStates4, _itemStates4rewardIconHolder),
				new ChestSkuUnitView(_additionalRewardItem5, _itemStates5, _itemStates5rewardIconHolder)
			};
			// Each lambda reads the event field when the click happens, not when it is wired.
			// Handlers a presenter adds after construction are still called.
			_closeBtn.Clicked += delegate()
			{
				CloseClicked();
			};
			_openChestBtn.Clicked += delegate()
			{
				OpenChestClicked();
			};
			// Forwards the base popup's Opened signal through PopupOpened, so presenters only need
			// this class's own events.
			base.Opened += delegate()
			{
				PopupOpened();
			};
			// The chest name header starts hidden and stays hidden until ShowChestsNameText posts
			// "visible".
			ChestNameStates_Hidden();
			// The chest image node is created here and added under _chestsHolder. Inside
			// _chestStates, it then follows whatever animation that state machine plays;
			// UpdateChestImage later fills it.
			_chestImageNode = new WebImageCachedNode(base.Game, webImageLoader, true);
			_chestsHolder.AddChild(_chestImageNode);
			// _textResolver is assigned after InitEvent, so nothing wired there may call SetHeader
			// during construction. SetHeader would otherwise hit a null resolver.
			InitEvent();
			_textResolver = textResolver;
		}

		/// <summary>
		/// Starts only item 0. The remaining items follow through the showNextItem chain set up in
		/// InitEvent, not through calls from here.
		/// </summary>
		public void ShowSkuItem()
		{
			ShowFirstItem();
		}

		/// <summary>
		/// Turns named events raised by the scene's animations into C# callbacks. "changeChest"
		/// from the chest machine raises NewChestShown, and "showItems" from the win amount machine
		/// raises StartShowItem. Each item machine 0 to 4 then starts the next item when it emits
		/// showNextItem(i+1). For example, item 2 emitting "showNextItem3" posts showItem to item
		/// 3. Item 5 has no filter, so the chain ends there. If an item's animation never emits its
		/// event, every later item stays hidden.
		/// </summary>
		private void InitEvent()
		{
			EventFilterByEventName filter = new EventFilterByEventName("changeChest", delegate()
			{
				NewChestShown();
			});
			_chestStates.EventFilters.Add(filter);
			EventFilterByEventName filter2 = new EventFilterByEventName("showItems", delegate()
			{
				StartShowItem();
			});
			_winAmountStates.EventFilters.Add(filter2);
			_itemStates0.EventFilters.Add(new EventFilterByEventName("showNextItem1", new Action(ItemStates1_ShowItem)));
			_itemStates1.EventFilters.Add(new EventFilterByEventName("showNextItem2", new Action(ItemStates2_ShowItem)));
			_itemStates2.EventFilters.Add(new EventFilterByEventName("showNextItem3", new Action(ItemStates3_ShowItem)));
			_itemStates3.EventFilters.Add(new EventFilterByEventName("showNextItem4", new Action(ItemStates4_ShowItem)));
			_itemStates4.EventFilters.Add(new EventFilterByEventName("showNextItem5", new Action(ItemStates5_ShowItem)));
		}

		private void ShowFirstItem()
		{
			ItemStates0_ShowItem();
		}

		/// <summary>
		/// Closes with Unit.Nothing, since this popup returns no result value.
		/// </summary>
		public void ClosePopup()
		{
			DoClose(Unit.Nothing);
		}

		/// <summary>
		/// Posting idle before upgrade puts the chest machine in its idle state first, so the
		/// upgrade event is applied from there and not from whatever state the machine was left in.
		/// </summary>
		public void StartChestUpgrading()
		{
			ChestStates_Idle();
			ChestStates_Upgrade();
		}

		/// <summary>
		/// Shows the first header state and starts the key appear animation together;
		/// StartChestOpeningAnim later turns the key.
		/// </summary>
		public void ShowReadyToOpenState()
		{
			HeaderStates_ShowFirst();
			KeyAnimStates_KeyAppear();
		}

		public void ShowChestsNameText()
		{
			ChestNameStates_Visible();
		}

		/// <summary>
		/// Stores the name and rebuilds the whole header, because the header text also includes the
		/// points from UpdateUserPoints.
		/// </summary>
		public void SetChestNameText(string name)
		{
			_chestName = name;
			SetHeader();
		}

		/// <summary>
		/// Picks the plural form for the current point count, then fills it with {0} = points and
		/// {1} = chest name. For example, 1500 points and name N resolve the form for 1500.0, and
		/// string.Format gets 1500 and N. Before UpdateUserPoints is called the count is 0; before
		/// SetChestNameText the name is empty. The long is passed to Resolve as a double, which
		/// stays exact up to 2^53.
		/// </summary>
		private void SetHeader()
		{
			IPluralTextResolver textResolver = _textResolver.InitFromArt(_chestNameStates, "chestNameTxt_YOU_EARNED_CLAN_POINTS_TO_WIN_THE_CHEST_{0}");
			_chestNameTxt.ChangeText(string.Format(textResolver.Resolve((double)_earnedUserClanPoints), _earnedUserClanPoints, _chestName));
			// The hidden text node gets only the points in comma-separated form, without the chest
			// name.
			_chestNameHiddenTxt.TextRenderer.Text = _earnedUserClanPoints.ToCommaSeparatedString();
		}

		public void ShowCoinsAnim()
		{
			WinAmountStates_ShowCoins();
		}

		public void ShowCoinsWithBundlesAnim()
		{
			WinAmountStates_ShowCoinsWithExtraReward();
		}

		public void StartChestOpeningAnim()
		{
			KeyAnimStates_KeyTurn();
		}

		public void ShowMultiChestClanPoints()
		{
			ClanPointsAnim_ShowClanPointsAnim();
		}

		public void HideMultiChestClanPoints()
		{
			ClanPointsAnim_HideClanPointsAnim();
		}

		/// <summary>
		/// Unlike the header, this writes through TextLineRenderer and not ChangeText or
		/// TextRenderer.
		/// </summary>
		public void UpdateCoinsRewardText(double reward)
		{
			_coinsRewardTxt.TextLineRenderer.Text = reward.ToCommaSeparatedString();
		}

		/// <summary>
		/// Stores the new total and rebuilds the header. Calling it repeatedly, as during a
		/// count-up, reformats the text each time.
		/// </summary>
		public void UpdateUserPoints(long points)
		{
			_earnedUserClanPoints = points;
			SetHeader();
		}

		/// <summary>
		/// Starts the load and returns without waiting; the image shows once the load finishes. The
		/// second argument is a fixed tag string for this popup.
		/// </summary>
		public void UpdateChestImage(string url)
		{
			_chestImageNode.LoadAsync(url, "ChestCycleFinishWinPopup");
		}

		public void SoundStartCountingClanPoints()
		{
			CounterSound_Play0();
		}

		public void SoundEndCounting()
		{
			CounterSound_Play1();
		}

		/// <summary>
		/// Empty override: pressing back runs no code in this class, so closing goes through
		/// ClosePopup.
		/// </summary>
		protected override void OnBackButton()
		{
		}

		/// <summary>
		/// Disposing is raised only on explicit disposal, not on the finalizer path, and before
		/// base.Dispose. Subscribers therefore run while the scene nodes still exist.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Disposing();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// This method and each wrapper below post one fixed event name to a single state machine
		/// node. A name that no state in the scene handles simply has no visible effect here, so
		/// names must be kept in step with the scene asset.
		/// </summary>
		public void BgStates_ShowFirst()
		{
			_bgStates.PostStateMachineEvent("showFirst");
		}

		public void BgStates_ShowSecond()
		{
			_bgStates.PostStateMachineEvent("showSecond");
		}

		public void BgElementStates_StaticBgElement()
		{
			_bgElementStates.PostStateMachineEvent("staticBgElement");
		}

		public void BgElementStates_HideBgElement()
		{
			_bgElementStates.PostStateMachineEvent("hideBgElement");
		}

		public void ShowOpenChestBtnStates_HideOpenChestBtn()
		{
			_showOpenChestBtnStates.PostStateMachineEvent("hideOpenChestBtn");
		}

		public void ShowOpenChestBtnStates_ShowOpenChestBtn()
		{
			_showOpenChestBtnStates.PostStateMachineEvent("showOpenChestBtn");
		}

		/// <summary>
		/// Posts "up" to the open chest button's own machine, as CloseBtn_Up does for the close
		/// button.
		/// </summary>
		public void OpenChestBtn_Up()
		{
			_openChestBtn.PostStateMachineEvent("up");
		}

		public void CollectBtnStates_HideCollectBtn()
		{
			_collectBtnStates.PostStateMachineEvent("hideCollectBtn");
		}

		public void CollectBtnStates_ShowCollectBtn()
		{
			_collectBtnStates.PostStateMachineEvent("showCollectBtn");
		}

		public void CloseBtn_Hide()
		{
			_closeBtn.PostStateMachineEvent("hide");
		}

		public void CloseBtn_Intro()
		{
			_closeBtn.PostStateMachineEvent("intro");
		}

		public void CloseBtn_Up()
		{
			_closeBtn.PostStateMachineEvent("up");
		}

		public void WinAmountStates_Hide()
		{
			_winAmountStates.PostStateMachineEvent("hide");
		}

		public void WinAmountStates_ShowCoins()
		{
			_winAmountStates.PostStateMachineEvent("showCoins");
		}

		public void WinAmountStates_ShowCoinsWithExtraReward()
		{
			_winAmountStates.PostStateMachineEvent("showCoinsWithExtraReward");
		}

		/// <summary>
		/// The item show and hide pairs run from 5 down to 0. Only ItemStates0_ShowItem is called
		/// directly by ShowFirstItem; items 1 to 5 are shown through the chain in InitEvent.
		/// </summary>
		public void ItemStates5_HideItem()
		{
			_itemStates5.PostStateMachineEvent("hideItem");
		}

		public void ItemStates5_ShowItem()
		{
			_itemStates5.PostStateMachineEvent("showItem");
		}

		public void ItemStates4_HideItem()
		{
			_itemStates4.PostStateMachineEvent("hideItem");
		}

		public void ItemStates4_ShowItem()
		{
			_itemStates4.PostStateMachineEvent("showItem");
		}

		public void ItemStates3_HideItem()
		{
			_itemStates3.PostStateMachineEvent("hideItem");
		}

		public void ItemStates3_ShowItem()
		{
			_itemStates3.PostStateMachineEvent("showItem");
		}

		public void ItemStates2_HideItem()
		{
			_itemStates2.PostStateMachineEvent("hideItem");
		}

		public void ItemStates2_ShowItem()
		{
			_itemStates2.PostStateMachineEvent("showItem");
		}

		public void ItemStates1_HideItem()
		{
			_itemStates1.PostStateMachineEvent("hideItem");
		}

		public void ItemStates1_ShowItem()
		{
			_itemStates1.PostStateMachineEvent("showItem");
		}

		public void ItemStates0_HideItem()
		{
			_itemStates0.PostStateMachineEvent("hideItem");
		}

		public void ItemStates0_ShowItem()
		{
			_itemStates0.PostStateMachineEvent("showItem");
		}

		public void ChestUpgradeAnim_HideUpgradeAnim()
		{
			_chestUpgradeAnim.PostStateMachineEvent("hideUpgradeAnim");
		}

		public void ChestUpgradeAnim_FadeInUpgradeAnim()
		{
			_chestUpgradeAnim.PostStateMachineEvent("fadeInUpgradeAnim");
		}

		public void ChestUpgradeAnim_FadeOutUpgradeAnim()
		{
			_chestUpgradeAnim.PostStateMachineEvent("fadeOutUpgradeAnim");
		}

		public void ChestStates_Idle()
		{
			_chestStates.PostStateMachineEvent("idle");
		}

		public void ChestStates_Upgrade()
		{
			_chestStates.PostStateMachineEvent("upgrade");
		}

		/// <summary>
		/// explosion and hide are only posted when a caller asks for them; nothing in this class
		/// posts them.
		/// </summary>
		public void ChestStates_Explosion()
		{
			_chestStates.PostStateMachineEvent("explosion");
		}

		public void ChestStates_Hide()
		{
			_chestStates.PostStateMachineEvent("hide");
		}

		public void FireAnimBot_IdleBotAnim()
		{
			_fireAnimBot.PostStateMachineEvent("idleBotAnim");
		}

		public void FireAnimBot_HideBotAnim()
		{
			_fireAnimBot.PostStateMachineEvent("hideBotAnim");
		}

		public void FireAnimTop_IdleTopAnim()
		{
			_fireAnimTop.PostStateMachineEvent("idleTopAnim");
		}

		public void FireAnimTop_HideTopAnim()
		{
			_fireAnimTop.PostStateMachineEvent("hideTopAnim");
		}

		public void KeyAnimStates_KeyHide()
		{
			_keyAnimStates.PostStateMachineEvent("keyHide");
		}

		public void KeyAnimStates_KeyAppear()
		{
			_keyAnimStates.PostStateMachineEvent("keyAppear");
		}

		public void KeyAnimStates_KeyTurn()
		{
			_keyAnimStates.PostStateMachineEvent("keyTurn");
		}

		public void ClanPointsAnim_HideClanPointsAnim()
		{
			_clanPointsAnim.PostStateMachineEvent("hideClanPointsAnim");
		}

		public void ClanPointsAnim_StaticClanPointsAnim()
		{
			_clanPointsAnim.PostStateMachineEvent("staticClanPointsAnim");
		}

		public void ClanPointsAnim_ShowClanPointsAnim()
		{
			_clanPointsAnim.PostStateMachineEvent("showClanPointsAnim");
		}

		public void HeaderStates_Static()
		{
			_headerStates.PostStateMachineEvent("static");
		}

		public void HeaderStates_ShowFirst()
		{
			_headerStates.PostStateMachineEvent("showFirst");
		}

		public void HeaderStates_ShowSecond()
		{
			_headerStates.PostStateMachineEvent("showSecond");
		}

		/// <summary>
		/// Called once from the constructor so the name header starts hidden.
		/// </summary>
		public void ChestNameStates_Hidden()
		{
			_chestNameStates.PostStateMachineEvent("hidden");
		}

		public void ChestNameStates_Visible()
		{
			_chestNameStates.PostStateMachineEvent("visible");
		}

		public void CounterSound_Off()
		{
			_counterSound.PostStateMachineEvent("off");
		}

		/// <summary>
		/// SoundStartCountingClanPoints uses play0 and SoundEndCounting uses play1; play2 is only
		/// reachable through this public method.
		/// </summary>
		public void CounterSound_Play0()
		{
			_counterSound.PostStateMachineEvent("play0");
		}

		public void CounterSound_Play1()
		{
			_counterSound.PostStateMachineEvent("play1");
		}

		public void CounterSound_Play2()
		{
			_counterSound.PostStateMachineEvent("play2");
		}

		public void UpgradeSound_Off()
		{
			_upgradeSound.PostStateMachineEvent("off");
		}

		/// <summary>
		/// play0 to play3 are also reachable by index through SoundUpgradingChest.
		/// </summary>
		public void UpgradeSound_Play0()
		{
			_upgradeSound.PostStateMachineEvent("play0");
		}

		public void UpgradeSound_Play1()
		{
			_upgradeSound.PostStateMachineEvent("play1");
		}

		public void UpgradeSound_Play2()
		{
			_upgradeSound.PostStateMachineEvent("play2");
		}

		public void UpgradeSound_Play3()
		{
			_upgradeSound.PostStateMachineEvent("play3");
		}

		public void ItemSound_Off()
		{
			_itemSound.PostStateMachineEvent("off");
		}

		public void ItemSound_Play()
		{
			_itemSound.PostStateMachineEvent("play");
		}

		public void RewardSound_Off()
		{
			_rewardSound.PostStateMachineEvent("off");
		}

		public void RewardSound_Play()
		{
			_rewardSound.PostStateMachineEvent("play");
		}

		public void AmountSound_Off()
		{
			_amountSound.PostStateMachineEvent("off");
		}

		public void AmountSound_Play()
		{
			_amountSound.PostStateMachineEvent("play");
		}

		public void KeyAppearingSound_Off()
		{
			_keyAppearingSound.PostStateMachineEvent("off");
		}

		public void KeyAppearingSound_Play()
		{
			_keyAppearingSound.PostStateMachineEvent("play");
		}

		public void FireSound_Play()
		{
			_fireSound.PostStateMachineEvent("play");
		}

		public void FireSound_Off()
		{
			_fireSound.PostStateMachineEvent("off");
		}

		/// <summary>
		/// Lookups run parent first. Top-level nodes come from _sceneObject, and children are then
		/// searched inside the parent found above them. Reordering these lines so a child is looked
		/// up before its parent would search a null node. base.InitializeComponents runs last,
		/// after every field is set.
		/// </summary>
		protected override void InitializeComponents()
		{
			_bgStates = _sceneObject.FindById<ControlNode>("bgStates");
			_bgElementStates = _sceneObject.FindById<ControlNode>("bgElementStates");
			_showOpenChestBtnStates = _sceneObject.FindById<ControlNode>("showOpenChestBtnStates");
			_collectBtnStates = _sceneObject.FindById<ControlNode>("collectBtnStates");
			_winAmountStates = _sceneObject.FindById<ControlNode>("winAmountStates");
			_chestUpgradeAnim = _sceneObject.FindById<ControlNode>("chestUpgradeAnim");
			_chestStates = _sceneObject.FindById<ControlNode>("chestStates");
			_clanPointsAnim = _sceneObject.FindById<ControlNode>("clanPointsAnim");
			_headerStates = _sceneObject.FindById<ControlNode>("headerStates");
			_counterSound = _sceneObject.FindById<ControlNode>("counterSound");
			_upgradeSound = _sceneObject.FindById<ControlNode>("upgradeSound");
			_itemSound = _sceneObject.FindById<ControlNode>("itemSound");
			_rewardSound = _sceneObject.FindById<ControlNode>("rewardSound");
			_amountSound = _sceneObject.FindById<ControlNode>("amountSound");
			_keyAppearingSound = _sceneObject.FindById<ControlNode>("keyAppearingSound");
			_fireSound = _sceneObject.FindById<ControlNode>("fireSound");
			// The buttons are found inside their own show or hide state containers, so each button
			// appears and disappears with that state.
			_openChestBtn = _showOpenChestBtnStates.FindById<ButtonNode>("openChestBtn");
			_closeBtn = _collectBtnStates.FindById<ButtonNode>("closeBtn");
			_coinsRewardTxt = _winAmountStates.FindById<BitmapTextNode>("coinsRewardTxt");
			_additionalRewardItem5 = _winAmountStates.FindById<BoundsLayoutElementNode>("additionalRewardItem5");
			_additionalRewardItem4 = _winAmountStates.FindById<BoundsLayoutElementNode>("additionalRewardItem4");
			_additionalRewardItem3 = _winAmountStates.FindById<BoundsLayoutElementNode>("additionalRewardItem3");
			_additionalRewardItem2 = _winAmountStates.FindById<BoundsLayoutElementNode>("additionalRewardItem2");
			_additionalRewardItem1 = _winAmountStates.FindById<BoundsLayoutElementNode>("additionalRewardItem1");
			_additionalRewardItem0 = _winAmountStates.FindById<BoundsLayoutElementNode>("additionalRewardItem0");
			_fireAnimBot = _chestStates.FindById<ControlNode>("fireAnimBot");
			_chestsHolder = _chestStates.FindById<ContainerNode>("chestsHolder");
			_fireAnimTop = _chestStates.FindById<ControlNode>("fireAnimTop");
			_keyAnimStates = _chestStates.FindById<ControlNode>("keyAnimStates");
			_chestNameStates = _headerStates.FindById<ControlNode>("chestNameStates");
			_txtEnjoyAllYourClanRewards = _headerStates.FindById<BitmapTextNode>("txtEnjoyAllYourClanRewards");
			// Each item machine is searched inside its own reward layout element. The element must
			// be assigned above before this line runs.
			_itemStates5 = _additionalRewardItem5.FindById<ControlNode>("itemStates5");
			_itemStates4 = _additionalRewardItem4.FindById<ControlNode>("itemStates4");
			_itemStates3 = _additionalRewardItem3.FindById<ControlNode>("itemStates3");
			_itemStates2 = _additionalRewardItem2.FindById<ControlNode>("itemStates2");
			_itemStates1 = _additionalRewardItem1.FindById<ControlNode>("itemStates1");
			_itemStates0 = _additionalRewardItem0.FindById<ControlNode>("itemStates0");
			_chestNameHiddenTxt = _chestNameStates.FindById<BitmapTextNode>("chestNameHiddenTxt");
			_chestNameTxt = _chestNameStates.FindById<BitmapTextNode>("chestNameTxt");
			_texts = _chestNameStates.FindById<ContainerNode>("texts");
			// FindAllById returns every node with this id under the close button, so the
			// collection can hold several text nodes.
			_closeBtntxtCollectAndCelebrate = _closeBtn.FindAllById<BitmapTextNode>("txtCollectAndCelebrate");
			// These six nodes hold the zero, one, two, few, many and other plural variants of the
			// header text, looked up inside the _texts container.
			_chestNameTxt_YOU_EARNED_CLAN_POINTS_TO_WIN_THE_CHEST_one = _texts.FindById<BitmapTextNode>("chestNameTxt_YOU_EARNED_CLAN_POINTS_TO_WIN_THE_CHEST_one");
			_chestNameTxt_YOU_EARNED_CLAN_POINTS_TO_WIN_THE_CHEST_other = _texts.FindById<BitmapTextNode>("chestNameTxt_YOU_EARNED_CLAN_POINTS_TO_WIN_THE_CHEST_other");
			_chestNameTxt_YOU_EARNED_CLAN_POINTS_TO_WIN_THE_CHEST_many = _texts.FindById<BitmapTextNode>("chestNameTxt_YOU_EARNED_CLAN_POINTS_TO_WIN_THE_CHEST_many");
			_chestNameTxt_YOU_EARNED_CLAN_POINTS_TO_WIN_THE_CHEST_few = _texts.FindById<BitmapTextNode>("chestNameTxt_YOU_EARNED_CLAN_POINTS_TO_WIN_THE_CHEST_few");
			_chestNameTxt_YOU_EARNED_CLAN_POINTS_TO_WIN_THE_CHEST_two = _texts.FindById<BitmapTextNode>("chestNameTxt_YOU_EARNED_CLAN_POINTS_TO_WIN_THE_CHEST_two");
			_chestNameTxt_YOU_EARNED_CLAN_POINTS_TO_WIN_THE_CHEST_zero = _texts.FindById<BitmapTextNode>("chestNameTxt_YOU_EARNED_CLAN_POINTS_TO_WIN_THE_CHEST_zero");
			// Every item uses the same child ids, such as "rewardAmountTxt". Scoping each search
			// to _itemStatesN is what tells the six slots apart.
			_itemStates5rewardAmountTxt = _itemStates5.FindById<BitmapTextNode>("rewardAmountTxt");
			_itemStates4rewardAmountTxt = _itemStates4.FindById<BitmapTextNode>("rewardAmountTxt");
			_itemStates3rewardAmountTxt = _itemStates3.FindById<BitmapTextNode>("rewardAmountTxt");
			_itemStates2rewardAmountTxt = _itemStates2.FindById<BitmapTextNode>("rewardAmountTxt");
			_itemStates1rewardAmountTxt = _itemStates1.FindById<BitmapTextNode>("rewardAmountTxt");
			_itemStates0rewardAmountTxt = _itemStates0.FindById<BitmapTextNode>("rewardAmountTxt");
			_itemStates5rewardAmountTxt_1 = _itemStates5.FindById<BitmapTextNode>("rewardAmountTxt_1");
			_itemStates4rewardAmountTxt_1 = _itemStates4.FindById<BitmapTextNode>("rewardAmountTxt_1");
			_itemStates3rewardAmountTxt_1 = _itemStates3.FindById<BitmapTextNode>("rewardAmountTxt_1");
			_itemStates2rewardAmountTxt_1 = _itemStates2.FindById<BitmapTextNode>("rewardAmountTxt_1");
			_itemStates1rewardAmountTxt_1 = _itemStates1.FindById<BitmapTextNode>("rewardAmountTxt_1");
			_itemStates0rewardAmountTxt_1 = _itemStates0.FindById<BitmapTextNode>("rewardAmountTxt_1");
			_itemStates5starAmountTxtLine2 = _itemStates5.FindById<BitmapTextNode>("starAmountTxtLine2");
			_itemStates4starAmountTxtLine2 = _itemStates4.FindById<BitmapTextNode>("starAmountTxtLine2");
			_itemStates3starAmountTxtLine2 = _itemStates3.FindById<BitmapTextNode>("starAmountTxtLine2");
			_itemStates2starAmountTxtLine2 = _itemStates2.FindById<BitmapTextNode>("starAmountTxtLine2");
			_itemStates1starAmountTxtLine2 = _itemStates1.FindById<BitmapTextNode>("starAmountTxtLine2");
			_itemStates0starAmountTxtLine2 = _itemStates0.FindById<BitmapTextNode>("starAmountTxtLine2");
			_itemStates5starAmountTxtLine1 = _itemStates5.FindById<BitmapTextNode>("starAmountTxtLine1");
			_itemStates4starAmountTxtLine1 = _itemStates4.FindById<BitmapTextNode>("starAmountTxtLine1");
			_itemStates3starAmountTxtLine1 = _itemStates3.FindById<BitmapTextNode>("starAmountTxtLine1");
			_itemStates2starAmountTxtLine1 = _itemStates2.FindById<BitmapTextNode>("starAmountTxtLine1");
			_itemStates1starAmountTxtLine1 = _itemStates1.FindById<BitmapTextNode>("starAmountTxtLine1");
			_itemStates0starAmountTxtLine1 = _itemStates0.FindById<BitmapTextNode>("starAmountTxtLine1");
			_itemStates5rewardIconHolder = _itemStates5.FindById<ContainerNode>("rewardIconHolder");
			_itemStates4rewardIconHolder = _itemStates4.FindById<ContainerNode>("rewardIconHolder");
			_itemStates3rewardIconHolder = _itemStates3.FindById<ContainerNode>("rewardIconHolder");
			_itemStates2rewardIconHolder = _itemStates2.FindById<ContainerNode>("rewardIconHolder");
			_itemStates1rewardIconHolder = _itemStates1.FindById<ContainerNode>("rewardIconHolder");
			_itemStates0rewardIconHolder = _itemStates0.FindById<ContainerNode>("rewardIconHolder");
			base.InitializeComponents();
		}

		/// <summary>
		/// Returns the text currently shown by the "one" plural variant node. The five properties
		/// below do the same for their own variants.
		/// </summary>
		public string ChestNameTxtYOUEARNEDCLANPOINTSTOWINTHECHESTOneText
		{
			get
			{
				return _chestNameTxt_YOU_EARNED_CLAN_POINTS_TO_WIN_THE_CHEST_one.GetVisualText();
			}
		}

		public string ChestNameTxtYOUEARNEDCLANPOINTSTOWINTHECHESTOtherText
		{
			get
			{
				return _chestNameTxt_YOU_EARNED_CLAN_POINTS_TO_WIN_THE_CHEST_other.GetVisualText();
			}
		}

		public string ChestNameTxtYOUEARNEDCLANPOINTSTOWINTHECHESTManyText
		{
			get
			{
				return _chestNameTxt_YOU_EARNED_CLAN_POINTS_TO_WIN_THE_CHEST_many.GetVisualText();
			}
		}

		public string ChestNameTxtYOUEARNEDCLANPOINTSTOWINTHECHESTFewText
		{
			get
			{
				return _chestNameTxt_YOU_EARNED_CLAN_POINTS_TO_WIN_THE_CHEST_few.GetVisualText();
			}
		}

		public string ChestNameTxtYOUEARNEDCLANPOINTSTOWINTHECHESTTwoText
		{
			get
			{
				return _chestNameTxt_YOU_EARNED_CLAN_POINTS_TO_WIN_THE_CHEST_two.GetVisualText();
			}
		}

		public string ChestNameTxtYOUEARNEDCLANPOINTSTOWINTHECHESTZeroText
		{
			get
			{
				return _chestNameTxt_YOU_EARNED_CLAN_POINTS_TO_WIN_THE_CHEST_zero.GetVisualText();
			}
		}

		/// <summary>
		/// Set once in the constructor and never replaced; six slots indexed 0 to 5.
		/// </summary>
		public ChestSkuUnitView[] SkuHolders { get; }

		public Action[] SoundUpgradingChest { get; }

		/// <summary>
		/// Every event starts with an empty delegate, so raising it needs no null check even when
		/// nobody has subscribed.
		/// </summary>
		public event Action Disposing = delegate()
		{
		};

		public event Action CloseClicked = delegate()
		{
		};

		public event Action OpenChestClicked = delegate()
		{
		};

		public event Action NewChestShown = delegate()
		{
		};

		public event Action PopupOpened = delegate()
		{
		};

		/// <summary>
		/// Raised when the win amount machine emits "showItems"; a presenter can answer it by
		/// calling ShowSkuItem.
		/// </summary>
		public event Action StartShowItem = delegate()
		{
		};

		public ControlNode _bgStates;

		public ControlNode _bgElementStates;

		public ControlNode _showOpenChestBtnStates;

		public ControlNode _collectBtnStates;

		public ControlNode _winAmountStates;

		public ControlNode _chestUpgradeAnim;

		public ControlNode _chestStates;

		public ControlNode _clanPointsAnim;

		public ControlNode _headerStates;

		public ControlNode _counterSound;

		public ControlNode _upgradeSound;

		public ControlNode _itemSound;

		public ControlNode _rewardSound;

		public ControlNode _amountSound;

		public ControlNode _keyAppearingSound;

		public ControlNode _fireSound;

		public ButtonNode _openChestBtn;

		public ButtonNode _closeBtn;

		public BitmapTextNode _coinsRewardTxt;

		public BoundsLayoutElementNode _additionalRewardItem5;

		public BoundsLayoutElementNode _additionalRewardItem4;

		public BoundsLayoutElementNode _additionalRewardItem3;

		public BoundsLayoutElementNode _additionalRewardItem2;

		public BoundsLayoutElementNode _additionalRewardItem1;

		public BoundsLayoutElementNode _additionalRewardItem0;

		public ControlNode _fireAnimBot;

		public ContainerNode _chestsHolder;

		public ControlNode _fireAnimTop;

		public ControlNode _keyAnimStates;

		public ControlNode _chestNameStates;

		public BitmapTextNode _txtEnjoyAllYourClanRewards;

		public ControlNode _itemStates5;

		public ControlNode _itemStates4;

		public ControlNode _itemStates3;

		public ControlNode _itemStates2;

		public ControlNode _itemStates1;

		public ControlNode _itemStates0;

		public BitmapTextNode _chestNameHiddenTxt;

		public BitmapTextNode _chestNameTxt;

		public ContainerNode _texts;

		public IReadOnlyCollection<BitmapTextNode> _closeBtntxtCollectAndCelebrate;

		public BitmapTextNode _chestNameTxt_YOU_EARNED_CLAN_POINTS_TO_WIN_THE_CHEST_one;

		public BitmapTextNode _chestNameTxt_YOU_EARNED_CLAN_POINTS_TO_WIN_THE_CHEST_other;

		public BitmapTextNode _chestNameTxt_YOU_EARNED_CLAN_POINTS_TO_WIN_THE_CHEST_many;

		public BitmapTextNode _chestNameTxt_YOU_EARNED_CLAN_POINTS_TO_WIN_THE_CHEST_few;

		public BitmapTextNode _chestNameTxt_YOU_EARNED_CLAN_POINTS_TO_WIN_THE_CHEST_two;

		public BitmapTextNode _chestNameTxt_YOU_EARNED_CLAN_POINTS_TO_WIN_THE_CHEST_zero;

		public BitmapTextNode _itemStates5rewardAmountTxt;

		public BitmapTextNode _itemStates4rewardAmountTxt;

		public BitmapTextNode _itemStates3rewardAmountTxt;

		public BitmapTextNode _itemStates2rewardAmountTxt;

		public BitmapTextNode _itemStates1rewardAmountTxt;

		public BitmapTextNode _itemStates0rewardAmountTxt;

		public BitmapTextNode _itemStates5rewardAmountTxt_1;

		public BitmapTextNode _itemStates4rewardAmountTxt_1;

		public BitmapTextNode _itemStates3rewardAmountTxt_1;

		public BitmapTextNode _itemStates2rewardAmountTxt_1;

		public BitmapTextNode _itemStates1rewardAmountTxt_1;

		public BitmapTextNode _itemStates0rewardAmountTxt_1;

		public BitmapTextNode _itemStates5starAmountTxtLine2;

		public BitmapTextNode _itemStates4starAmountTxtLine2;

		public BitmapTextNode _itemStates3starAmountTxtLine2;

		public BitmapTextNode _itemStates2starAmountTxtLine2;

		public BitmapTextNode _itemStates1starAmountTxtLine2;

		public BitmapTextNode _itemStates0starAmountTxtLine2;

		public BitmapTextNode _itemStates5starAmountTxtLine1;

		public BitmapTextNode _itemStates4starAmountTxtLine1;

		public BitmapTextNode _itemStates3starAmountTxtLine1;

		public BitmapTextNode _itemStates2starAmountTxtLine1;

		public BitmapTextNode _itemStates1starAmountTxtLine1;

		public BitmapTextNode _itemStates0starAmountTxtLine1;

		public ContainerNode _itemStates5rewardIconHolder;

		public ContainerNode _itemStates4rewardIconHolder;

		public ContainerNode _itemStates3rewardIconHolder;

		public ContainerNode _itemStates2rewardIconHolder;

		public ContainerNode _itemStates1rewardIconHolder;

		public ContainerNode _itemStates0rewardIconHolder;

		/// <summary>
		/// Created in the constructor with the injected WebImageLoader. It is the only node this
		/// class adds to the scene itself.
		/// </summary>
		private readonly WebImageCachedNode _chestImageNode;

		/// <summary>
		/// Used only by SetHeader to pick the plural form of the header text.
		/// </summary>
		private readonly IPluralTextResolver _textResolver;

		/// <summary>
		/// Starts at 0, so the header resolves the plural form for zero until UpdateUserPoints is
		/// called.
		/// </summary>
		private long _earnedUserClanPoints;

		/// <summary>
		/// Starts empty instead of null, so string.Format gets an empty name if SetHeader runs
		/// before SetChestNameText.
		/// </summary>
		private string _chestName = string.Empty;
	}
}
