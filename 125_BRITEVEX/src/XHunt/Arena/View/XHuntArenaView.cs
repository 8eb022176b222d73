/*
 * Runs the arena popup. Its constructor builds the milestones, header and bottom panel subviews
 * through the UI factory, places each in its scene slot, hooks up the close button and starts the
 * appear animation. Callers reach the subviews through interface-typed properties. Visual states
 * such as the touch lock, arena show and hide, and the intro sound are driven by posting named
 * events to scene node state machines. The constructor uses the scene fields directly, so
 * InitializeComponents must have filled them before the constructor body runs.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Sprite;
using SF.Common.UI;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.XHunt.Arena.View.Data;
using SF.Common.View;
using SF.Common.View.ParallaxLayout;
using BRITEVEX.XHunt.Arena.View.Utils;

namespace BRITEVEX.XHunt.Arena.View
{
	[SceneResource("XHunt/Arena/sceneXHuntArena@.object")]
	public class XHuntArenaView: PopupV3<bool>, IXHuntArenaView
	{
		private readonly XHuntArenaMilestonesView _milestonesView;
		private readonly XHuntArenaHeaderView _headerView;
		private readonly XHuntArenaBottomPanelView _bottomPanelView;
		/// <summary>
		/// These scene nodes are found by id in InitializeComponents. The slots hang under the
		/// Arena node, and the milestones slot sits under ScrolContainer.
		/// </summary>
		public ControlNode _arena;
		public ControlNode _touchLock;
		public ControlNode _introSoundOpenArena;
		public ContainerNode _scrolContainer;
		public ContainerNode _btnPanelPlace;
		public ContainerNode _headerPlace;
		public ButtonNode _closeBtn;
		public ContainerNode _coinsBounds;
		public ContainerNode _arenaScrolContainerPlace;
		
		public XHuntArenaView(ContainerNode node, IHierarchicContentManager contentManager, IUIFactory uiFactory)
		: base(node, contentManager)
		{
			// Each subview is created and initialized before it is attached to its slot.
			_milestonesView = uiFactory.CreateAndInitialize<XHuntArenaMilestonesView>();
			_arenaScrolContainerPlace.AddChild(_milestonesView);
			
			_headerView = uiFactory.CreateAndInitialize<XHuntArenaHeaderView>();
			_headerPlace.AddChild(_headerView);
			
			_bottomPanelView = uiFactory.CreateAndInitialize<XHuntArenaBottomPanelView>();
			_btnPanelPlace.AddChild(_bottomPanelView);
			
			HandleCloseButton(_closeBtn);

			// Posting appearArena here starts the entrance as soon as the popup is built.
			Arena_AppearArena();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				this.DetachFromParent();
			}
			base.Dispose(disposing);
		}

		public IXHuntArenaMilestonesView Milestones => _milestonesView;
		public IXHuntArenaHeaderView Header => _headerView;
		public IXHuntArenaBottomPanelView BottomPanel => _bottomPanelView;
		public ContainerNode CoinsNode => _coinsBounds;

		/// <summary>
		/// Locking shows the touch lock node through its state machine and unlocking hides it;
		/// nothing else changes.
		/// </summary>
		public void SetLocked(bool locked)
		{
			if (locked) {
				TouchLock_Show();
			} else {
				TouchLock_Hide();
			}
		}
		
		/// <summary>
		/// Left empty, so the back button does nothing for this popup and the base handling is not
		/// run.
		/// </summary>
		protected override void OnBackButton()
		{
		}

		/// <summary>
		/// Each wrapper posts one named event to a node's state machine. The names are plain
		/// strings, so renaming a state in the scene is not caught at compile time.
		/// </summary>
		public void Arena_HideArena()
        {
            this._arena.PostStateMachineEvent("hideArena");
        }
        public void Arena_AppearArena()
        {
        	this._arena.PostStateMachineEvent("appearArena");
        }
        public void Arena_DisappearArena()
        {
        	this._arena.PostStateMachineEvent("disappearArena");
        }
        public void CloseBtn_NoSoundHover()
        {
        	this._closeBtn.PostStateMachineEvent("noSoundHover");
        }
        public void CloseBtn_YesSoundHover()
        {
        	this._closeBtn.PostStateMachineEvent("yesSoundHover");
        }
        public void CloseBtn_Up()
        {
        	this._closeBtn.PostStateMachineEvent("up");
        }
        public void TouchLock_Hide()
        {
        	this._touchLock.PostStateMachineEvent("hide");
        }
        public void TouchLock_Show()
        {
        	this._touchLock.PostStateMachineEvent("show");
        }
        public void IntroSoundOpenArena_Off()
        {
        	this._introSoundOpenArena.PostStateMachineEvent("off");
        }
        public void IntroSoundOpenArena_Play()
        {
        	this._introSoundOpenArena.PostStateMachineEvent("play");
        }
        public void IntroSoundOpenArena_Sound()
        {
        	this._introSoundOpenArena.PostStateMachineEvent("sound");
        }
		protected override void InitializeComponents()
		{
			// Arena, touchLock and IntroSoundOpenArena are looked up at the scene root. The rest
			// are searched inside Arena or ScrolContainer, so those two have to be found first.
			_arena = _sceneObject.FindById<ControlNode>("Arena");
			_touchLock = _sceneObject.FindById<ControlNode>("touchLock");
			_introSoundOpenArena = _sceneObject.FindById<ControlNode>("IntroSoundOpenArena");
			_scrolContainer = _arena.FindById<ContainerNode>("ScrolContainer");
			_btnPanelPlace = _arena.FindById<ContainerNode>("btnPanelPlace");
			_headerPlace = _arena.FindById<ContainerNode>("HeaderPlace");
			_closeBtn = _arena.FindById<ButtonNode>("CloseBtn");
			_coinsBounds = _arena.FindById<ContainerNode>("CoinsBounds");
			_arenaScrolContainerPlace = _scrolContainer.FindById<ContainerNode>("arenaScrolContainerPlace");
			base.InitializeComponents();
		}
	}
}
