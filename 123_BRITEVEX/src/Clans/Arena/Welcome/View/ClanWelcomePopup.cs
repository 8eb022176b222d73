/*
 * Wraps the clan welcome popup scene and turns its button clicks into plain events that a
 * controller can subscribe to. InitializeComponents resolves the named nodes from the scene
 * hierarchy. The constructor then wires the create, find, info and quick join buttons to re-raise
 * their events and plays the show state. The close button and the back button share one path that
 * closes the popup and then raises CloseClicked.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.View;
using System;

namespace BRITEVEX.Clans.Arena.Welcome.View
{
	[SceneResource(sceneHierarchyPath: "Clans/Welcome/sceneClansWelcome@.object")]
	public class ClanWelcomePopup : PopupV3<Unit>
	{
		public ControlNode _clansWelcome;
		public ButtonNode _createBtn;
		public ButtonNode _quickJoinBtn;
		public ButtonNode _findBtn;
		public BitmapTextNode _txtMemberBonuses;
		public BitmapTextNode _txtEnjoy;
		public BitmapTextNode _txtPrizesTogether;
		public BitmapTextNode _txtWinBigger;
		public BitmapTextNode _txtWithFriensd;
		public BitmapTextNode _txtConnect;
		public ButtonNode _closeBtn;
		public ButtonNode _infoBtn;
		public BitmapTextNode _txtCreateClan;
		public BitmapTextNode _txtQuickJoinClan;
		public BitmapTextNode _txtFindClan;

		/// <summary>
		/// Each event starts with an empty handler, so raising it with no subscribers does not
		/// throw.
		/// </summary>
		public event Action OpenCreateClanClicked = () => { };

		public event Action CloseClicked = () => { };

		public event Action OpenSearchClanClicked = () => { };

		public event Action InfoClicked = () => { };

		public event Action QuickJoinToClanClicked = () => { };

		/// <summary>
		/// The body uses buttons assigned in InitializeComponents, so those lookups must have run
		/// before it.
		/// </summary>
		public ClanWelcomePopup(ContainerNode node, IHierarchicContentManager contentManager)
			: base(node, contentManager)
		{
			_closeBtn.Clicked += ClosePopup;
			_createBtn.Clicked += () => { OpenCreateClanClicked(); };
			_findBtn.Clicked += () => { OpenSearchClanClicked(); };
			_infoBtn.Clicked += () => { InfoClicked(); };
			_quickJoinBtn.Clicked += () => { QuickJoinToClanClicked(); };
		
			ClansWelcome_Show();
		}

		protected override void OnBackButton()
		{
			ClosePopup();
		}

		/// <summary>
		/// DoClose runs before CloseClicked, so the popup has already been closed with Unit.Nothing
		/// when listeners react.
		/// </summary>
		private void ClosePopup()
		{
			DoClose(Unit.Nothing);
			CloseClicked();
		}

		/// <summary>
		/// Each helper posts one named event to its node's state machine; the constructor calls
		/// ClansWelcome_Show.
		/// </summary>
		public void ClansWelcome_Default() { _clansWelcome.PostStateMachineEvent("default"); }
		public void ClansWelcome_Show() { _clansWelcome.PostStateMachineEvent("show"); }
		public void CreateBtn_Up() { _createBtn.PostStateMachineEvent("up"); }
		public void QuickJoinBtn_Up() { _quickJoinBtn.PostStateMachineEvent("up"); }
		public void FindBtn_Up() { _findBtn.PostStateMachineEvent("up"); }
		public void CloseBtn_Up() { _closeBtn.PostStateMachineEvent("up"); }
		public void InfoBtn_Up() { _infoBtn.PostStateMachineEvent("up"); }

		/// <summary>
		/// Button label nodes are looked up under their own buttons and the rest under
		/// clansWelcome, so each parent must be found on an earlier line. base.InitializeComponents
		/// is called after all fields are set.
		/// </summary>
		protected override void InitializeComponents()
		{
			_clansWelcome = _sceneObject.FindById<ControlNode>("clansWelcome");
			_createBtn = _clansWelcome.FindById<ButtonNode>("createBtn");
			_quickJoinBtn = _clansWelcome.FindById<ButtonNode>("quickJoinBtn");
			_findBtn = _clansWelcome.FindById<ButtonNode>("findBtn");
			_txtMemberBonuses = _clansWelcome.FindById<BitmapTextNode>("txtMemberBonuses");
			_txtEnjoy = _clansWelcome.FindById<BitmapTextNode>("txtEnjoy");
			_txtPrizesTogether = _clansWelcome.FindById<BitmapTextNode>("txtPrizesTogether");
			_txtWinBigger = _clansWelcome.FindById<BitmapTextNode>("txtWinBigger");
			_txtWithFriensd = _clansWelcome.FindById<BitmapTextNode>("txtWithFriensd");
			_txtConnect = _clansWelcome.FindById<BitmapTextNode>("txtConnect");
			_closeBtn = _clansWelcome.FindById<ButtonNode>("closeBtn");
			_infoBtn = _clansWelcome.FindById<ButtonNode>("infoBtn");
			_txtCreateClan = _createBtn.FindById<BitmapTextNode>("txtCreateClan");
			_txtQuickJoinClan = _quickJoinBtn.FindById<BitmapTextNode>("txtQuickJoinClan");
			_txtFindClan = _findBtn.FindById<BitmapTextNode>("txtFindClan");
			base.InitializeComponents();
		}
	}
}
