/*
 * Drives the arena's bottom button panel. The constructor hangs one reusable sprite reference node
 * in each of four placeholders and turns clicks on the pass and missions buttons into the two
 * public events. Callers then swap sprites through the Set* methods and choose which buttons show
 * with SetButtonsState, which turns its two flags into state-machine events for the panel and the
 * unlock indicator. InitializeComponents resolves every scene node by id and has to be complete
 * before the constructor body runs, because that body already uses the placeholders.
 */
using System;
using SF.Common.UI;
using SF.Common.View.Sprite;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Sprite;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI.Platform;
using BRITEVEX.Viper.Extensions;

using BRITEVEX.XHunt.BottomPanel.View;

namespace BRITEVEX.XHunt.Arena.View
{
	[SceneResource("XHunt/Arena/sceneXHuntArenaBtnPanel.object", ScreenConstructor.UI, SceneVersion.Indep)]
	public class XHuntArenaBottomPanelView : UIControlV3
		, IXHuntArenaBottomPanelView
		, IXHuntBottomPanelBuyView
		, IXHuntBottomPanelUpdateView
		, IXHuntBottomPanelTriggersView
	{
		/// <summary>
		/// Both events start with an empty delegate, so the click handlers can raise them without a
		/// null check even when nothing has subscribed.
		/// </summary>
		public event Action BuySlotoPassClicked = delegate {};
		public event Action GoToTriggersClicked = delegate {};
		/// <summary>
		/// Each of these four nodes is created once in the constructor and afterwards only has its
		/// sprite swapped, unlike the header view, which builds a new node on every call.
		/// </summary>
		private readonly SpriteFrameSheetReferenceNode _iconReferenceNode;
		private readonly SpriteFrameSheetReferenceNode _activateReferenceNode;
		private readonly SpriteFrameSheetReferenceNode _activateTextReferenceNode;
		private readonly SpriteFrameSheetReferenceNode _triggersReferenceNode;

		public XHuntArenaBottomPanelView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
		{
			_iconReferenceNode = new SpriteFrameSheetReferenceNode(Game);
			_huntIconPlaceholder.AddChild(_iconReferenceNode);

			_activateReferenceNode = new SpriteFrameSheetReferenceNode(Game);
			_dynamicBtn1Placeholder.AddChild(_activateReferenceNode);

			_activateTextReferenceNode = new SpriteFrameSheetReferenceNode(Game);
			_dynamicBtn1TxtPlaceholder.AddChild(_activateTextReferenceNode);

			_triggersReferenceNode = new SpriteFrameSheetReferenceNode(Game);
			// The triggers background goes into the missions button's dynamicBtn2Placeholder, not
			// into the arena button's placeholder of the same id.
			_missionsBtndynamicBtn2Placeholder.AddChild(_triggersReferenceNode);

			// The handlers are anonymous delegates, so these subscriptions cannot be removed later
			// by reference.
			_slotopassBtn.Clicked += delegate
			{
				BuySlotoPassClicked();
			};

			_missionsBtn.Clicked += delegate
			{
				GoToTriggersClicked();
			};
		}

		protected override void Dispose(bool disposing)
		{
			// The view is taken out of its parent only on explicit disposal, and this happens
			// before the base class disposes its own state.
			if (disposing)
			{
				this.DetachFromParent();
			}
			base.Dispose(disposing);
		}

		public void SetHuntIndication(SpriteFrameSheet sprite)
		{
			_iconReferenceNode.SetSpriteFrameSheet(sprite);
		}

		public void SetActivateBg(SpriteFrameSheet sprite)
		{
			_activateReferenceNode.SetSpriteFrameSheet(sprite);
		}
		public void SetActivateText(SpriteFrameSheet sprite)
		{
			_activateTextReferenceNode.SetSpriteFrameSheet(sprite);
		}
		public void SetTriggersBg(SpriteFrameSheet sprite)
		{
			_triggersReferenceNode.SetSpriteFrameSheet(sprite);
		}

		/// <summary>
		/// Picks one of four panel layouts from the two flags: for example, showPass true with
		/// showTriggers false posts arenaPassOnly, and both false posts btnPanelHide. Apart from
		/// the layout, the unlock indicator gets appearTrigger when the pass is shown and hide
		/// otherwise, so every call posts exactly two events.
		/// </summary>
		public void SetButtonsState(bool showPass, bool showTriggers)
		{
			if (showPass && showTriggers)
			{
				BtnPanel_ArenaPass();
			}
			else if (showPass)
			{
				BtnPanel_ArenaPassOnly();
			}
			else if (showTriggers)
			{
				BtnPanel_Arena();
			}
			else
			{
				BtnPanel_BtnPanelHide();
			}

			// we also need to do this to make the pass appear with unlock animation
			if (showPass)
			{
				IndUnlock_AppearTrigger();
			}
			else
			{
				IndUnlock_Hide();
			}
		}

		/// <summary>
		/// Toggles only the btnPanel node rather than the whole control; every button and the
		/// unlock indicator are looked up beneath that node.
		/// </summary>
		public void SetActive(bool active)
		{
			_btnPanel.Hidden = !active;
		}
		/////////////////////////////////////////
		// AUTO-GENERATED CODE BEYOUND THIS POINT!
		/////////////////////////////////////////
		public void BtnPanel_BtnPanelShow()
		{
			// Each wrapper posts one event by a literal name to a node's state machine, so the
			// string has to match the event name used in the loaded scene.
			_btnPanel.PostStateMachineEvent("btnPanelShow");
		}
		public void BtnPanel_BtnPanelStatic()
		{
			_btnPanel.PostStateMachineEvent("btnPanelStatic");
		}
		public void BtnPanel_BtnPanelHide()
		{
			_btnPanel.PostStateMachineEvent("btnPanelHide");
		}
		public void BtnPanel_ArenaPass()
		{
			_btnPanel.PostStateMachineEvent("arenaPass");
		}
		public void BtnPanel_ArenaPassOnly()
		{
			_btnPanel.PostStateMachineEvent("arenaPassOnly");
		}
		public void BtnPanel_Arena()
		{
			_btnPanel.PostStateMachineEvent("arena");
		}
		public void BtnPanel_TriggersPass()
		{
			_btnPanel.PostStateMachineEvent("triggersPass");
		}
		public void BtnPanel_Triggers()
		{
			_btnPanel.PostStateMachineEvent("triggers");
		}
		public void MissionsBtn_NoSoundHover()
		{
			_missionsBtn.PostStateMachineEvent("noSoundHover");
		}
		public void MissionsBtn_YesSoundHover()
		{
			_missionsBtn.PostStateMachineEvent("yesSoundHover");
		}
		public void MissionsBtn_Up()
		{
			_missionsBtn.PostStateMachineEvent("up");
		}
		public void MissionsBtn_Dis()
		{
			_missionsBtn.PostStateMachineEvent("dis");
		}
		public void SlotopassBtn_NoSoundHover()
		{
			_slotopassBtn.PostStateMachineEvent("noSoundHover");
		}
		public void SlotopassBtn_YesSoundHover()
		{
			_slotopassBtn.PostStateMachineEvent("yesSoundHover");
		}
		public void SlotopassBtn_Up()
		{
			_slotopassBtn.PostStateMachineEvent("up");
		}
		public void SlotopassBtn_Dis()
		{
			_slotopassBtn.PostStateMachineEvent("dis");
		}
		public void IndUnlock_Static()
		{
			_indUnlock.PostStateMachineEvent("static");
		}
		public void IndUnlock_Disappear()
		{
			_indUnlock.PostStateMachineEvent("disappear");
		}
		public void IndUnlock_Hide()
		{
			_indUnlock.PostStateMachineEvent("hide");
		}
		public void IndUnlock_Appear()
		{
			_indUnlock.PostStateMachineEvent("appear");
		}
		public void IndUnlock_DisappearTrigger()
		{
			_indUnlock.PostStateMachineEvent("disappearTrigger");
		}
		public void IndUnlock_AppearTrigger()
		{
			_indUnlock.PostStateMachineEvent("appearTrigger");
		}
		public void ArenaBtn_NoSoundHover()
		{
			_arenaBtn.PostStateMachineEvent("noSoundHover");
		}
		public void ArenaBtn_YesSoundHover()
		{
			_arenaBtn.PostStateMachineEvent("yesSoundHover");
		}
		public void ArenaBtn_Up()
		{
			_arenaBtn.PostStateMachineEvent("up");
		}
		public void ArenaBtn_Dis()
		{
			_arenaBtn.PostStateMachineEvent("dis");
		}
		public ControlNode _btnPanel;
		public ButtonNode _missionsBtn;
		public ButtonNode _slotopassBtn;
		public ControlNode _indUnlock;
		public ButtonNode _arenaBtn;
		public ContainerNode _huntIconPlaceholder;
		public BitmapTextNode _missionsTxt;
		public ContainerNode _dynamicBtn1Placeholder;
		public ContainerNode _dynamicBtn1TxtPlaceholder;
		public BitmapTextNode _txtUnlock;
		public BitmapTextNode _backTxt;
		public ContainerNode _missionsBtndynamicBtn2Placeholder;
		public ContainerNode _arenaBtndynamicBtn2Placeholder;
		protected override void InitializeComponents()
		{
			// btnPanel is resolved first because every other node is searched for beneath it or
			// beneath one of its buttons, so parents must be assigned before their children.
			_btnPanel = _sceneObject.FindById<ControlNode>("btnPanel");
			_missionsBtn = _btnPanel.FindById<ButtonNode>("MissionsBtn");
			_slotopassBtn = _btnPanel.FindById<ButtonNode>("SlotopassBtn");
			_indUnlock = _btnPanel.FindById<ControlNode>("indUnlock");
			_arenaBtn = _btnPanel.FindById<ButtonNode>("arenaBtn");
			_huntIconPlaceholder = _missionsBtn.FindById<ContainerNode>("huntIconPlaceholder");
			_missionsTxt = _missionsBtn.FindById<BitmapTextNode>("MissionsTxt");
			_dynamicBtn1Placeholder = _slotopassBtn.FindById<ContainerNode>("dynamicBtn1Placeholder");
			_dynamicBtn1TxtPlaceholder = _slotopassBtn.FindById<ContainerNode>("dynamicBtn1TxtPlaceholder");
			_txtUnlock = _indUnlock.FindById<BitmapTextNode>("txtUnlock");
			_backTxt = _arenaBtn.FindById<BitmapTextNode>("backTxt");
			// The id dynamicBtn2Placeholder exists under two buttons, and searching from each
			// button's node is what tells the two apart.
			_missionsBtndynamicBtn2Placeholder = _missionsBtn.FindById<ContainerNode>("dynamicBtn2Placeholder");
			_arenaBtndynamicBtn2Placeholder = _arenaBtn.FindById<ContainerNode>("dynamicBtn2Placeholder");
			base.InitializeComponents();
		}
	}
}
