/*
 * Popup view for the high-paying free-spins reward, built from its scene resource.
 * InitializeComponents resolves the named nodes in the scene tree. The view gives a presenter the
 * start button and the free-spins and total-bet text nodes, and it maps ShowMain and ResetMain to
 * the show and default events of the root highPaying node. The remaining methods each post one
 * state-machine event to an animated node. Disposing is raised before base disposal.
 */
using System;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.SlotSnakes.Rewards.View.Contract;

namespace BRITEVEX.SlotSnakes.Rewards.View
{
	[SceneResource("SlotSnakesModule/game_0/rewards/startHighPayingFS.object")]
	public class SlotSnakeRewardFSHighPayingView : PopupV3<Unit>, ISlotSnakeRewardFSView
	{
		/// <summary>
		/// These node references are null until InitializeComponents assigns them.
		/// </summary>
		public ControlNode _highPaying;
		public ControlNode _ribbon;
		public ButtonNode _btnStart;
		public RenderTargetNode _atop_2;
		public RenderTargetNode _atop_1;
		public BitmapTextNode _txt_totalBet;
		public BitmapTextNode _txt_high;
		public MultilineBitmapTextNode _txt_freeSpinsLocal;
		public BitmapTextNode _txt_freeSpins;
		public BitmapTextNode _txt_youWin;
		public RenderTargetNode _atop_3;
		public RenderTargetNode _rT_coin;
		public BitmapTextNode _txtStart;
		public ControlNode _render;

		/// <summary>
		/// It starts with an empty handler, so it can be invoked without a null check when there
		/// are no subscribers.
		/// </summary>
		public event Action Disposing = () => { };

		public SlotSnakeRewardFSHighPayingView(ContainerNode rootNode, Monosyne.Content.IHierarchicContentManager contentManager) : base(rootNode, contentManager) {
		}
		/// <summary>
		/// These members satisfy ISlotSnakeRewardFSView and are backed by the nodes found below.
		/// </summary>
		public Monosyne.Scene.V3.Widgets.ButtonNode OkBtn => _btnStart;
		public Monosyne.Scene.V3.BitmapTextNode SpinAmountText => _txt_freeSpins;
		public Monosyne.Scene.V3.BitmapTextNode TotalBetText => _txt_totalBet;
		public void ShowMain() => HighPaying_Show();
		public void ResetMain() => HighPaying_Default();
		
		protected override void Dispose(Boolean disposing)
		{
			// Raised only on explicit disposal, and before base disposal runs.
			if (disposing) Disposing();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each method posts one named event to a node's state machine, and each string must match
		/// an event defined in the scene.
		/// </summary>
		public void HighPaying_Default() => _highPaying.PostStateMachineEvent("default");
		public void HighPaying_Show() => _highPaying.PostStateMachineEvent("show");
		public void Ribbon_Default() => _ribbon.PostStateMachineEvent("default");
		public void Ribbon_RibbonStart() => _ribbon.PostStateMachineEvent("ribbon_start");
		public void Ribbon_RibbonStartLong() => _ribbon.PostStateMachineEvent("ribbon_start_long");
		public void Ribbon_RibbonTransition() => _ribbon.PostStateMachineEvent("ribbon_transition");
		public void Ribbon_RibbonStartRepeat() => _ribbon.PostStateMachineEvent("ribbon_start_repeat");
		public void Ribbon_RibbonStartLongRepeat() => _ribbon.PostStateMachineEvent("ribbon_start_long_repeat");
		public void Ribbon_RibbonTransitionRepeat() => _ribbon.PostStateMachineEvent("ribbon_transition_repeat");
		public void BtnStart_Up() => _btnStart.PostStateMachineEvent("up");
		public void Render_Default() => _render.PostStateMachineEvent("default");
		public void Render_Show() => _render.PostStateMachineEvent("show");

		protected override void InitializeComponents()
		{
			// Lookups go from parent to child: highPaying, btnStart and RT_coin must be resolved
			// before the nodes nested under them.
			_highPaying = _sceneObject.FindById<ControlNode>("highPaying");
			_ribbon = _highPaying.FindById<ControlNode>("ribbon");
			_btnStart = _highPaying.FindById<ButtonNode>("btnStart");
			_atop_2 = _highPaying.FindById<RenderTargetNode>("atop_2");
			_atop_1 = _highPaying.FindById<RenderTargetNode>("atop_1");
			_txt_totalBet = _highPaying.FindById<BitmapTextNode>("txt_totalBet");
			_txt_high = _highPaying.FindById<BitmapTextNode>("txt_high");
			_txt_freeSpinsLocal = _highPaying.FindById<MultilineBitmapTextNode>("txt_freeSpinsLocal");
			_txt_freeSpins = _highPaying.FindById<BitmapTextNode>("txt_freeSpins");
			_txt_youWin = _highPaying.FindById<BitmapTextNode>("txt_youWin");
			_atop_3 = _highPaying.FindById<RenderTargetNode>("atop_3");
			_rT_coin = _highPaying.FindById<RenderTargetNode>("RT_coin");
			_txtStart = _btnStart.FindById<BitmapTextNode>("txtStart");
			_render = _rT_coin.FindById<ControlNode>("render");
			// Base initialization runs only after every field has been set.
			base.InitializeComponents();
		}
	}
}
