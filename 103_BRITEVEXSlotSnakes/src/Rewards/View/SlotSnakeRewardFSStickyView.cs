/*
 * Popup view for the sticky-wild free-spins reward, built from its scene resource.
 * InitializeComponents resolves the named nodes under the stickyWild root. The view gives a
 * presenter the start button and the free-spins and total-bet text nodes, and ShowMain and
 * ResetMain post show and default to stickyWild. Further methods each post a single event to the
 * ribbon, button, render or sound nodes. Disposing fires before base disposal.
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
	[SceneResource("SlotSnakesModule/game_0/rewards/startStickyWildFS.object")]
	public class SlotSnakeRewardFSStickyView : PopupV3<Unit>, ISlotSnakeRewardFSView
	{
		/// <summary>
		/// All of these node fields stay null until InitializeComponents fills them.
		/// </summary>
		public ControlNode _stickyWild;
		public ControlNode _ribbon;
		public ButtonNode _btnStart;
		public RenderTargetNode _atop_2;
		public RenderTargetNode _atop_1;
		public BitmapTextNode _txt_totalBet;
		public BitmapTextNode _txt_stickyWils;
		public BitmapTextNode _txt_freeSpins;
		public BitmapTextNode _txt_youWin;
		public RenderTargetNode _atop_3;
		public RenderTargetNode _rT_coin;
		public ControlNode _sound_Sticky;
		public BitmapTextNode _txtStart;
		public ControlNode _render;

		/// <summary>
		/// The empty initial handler means that raising the event never meets a null delegate.
		/// </summary>
		public event Action Disposing = () => { };

		public SlotSnakeRewardFSStickyView(ContainerNode rootNode, Monosyne.Content.IHierarchicContentManager contentManager) : base(rootNode, contentManager) {
		}
		/// <summary>
		/// These implement ISlotSnakeRewardFSView by exposing nodes found during initialization.
		/// </summary>
		public Monosyne.Scene.V3.Widgets.ButtonNode OkBtn => _btnStart;
		public Monosyne.Scene.V3.BitmapTextNode SpinAmountText => _txt_freeSpins;
		public Monosyne.Scene.V3.BitmapTextNode TotalBetText => _txt_totalBet;
		public void ShowMain() => StickyWild_Show();
		public void ResetMain() => StickyWild_Default();
		
		protected override void Dispose(Boolean disposing)
		{
			// Fires only when disposal is explicit, and before the base class releases its
			// resources.
			if (disposing) Disposing();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Every method here posts one event string, which has to match a state defined in the
		/// scene's state machines.
		/// </summary>
		public void StickyWild_Default() => _stickyWild.PostStateMachineEvent("default");
		public void StickyWild_Show() => _stickyWild.PostStateMachineEvent("show");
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
		/// <summary>
		/// The sound node plays or resets through the same state-machine mechanism as the
		/// animations.
		/// </summary>
		public void Sound_Sticky_Default() => _sound_Sticky.PostStateMachineEvent("default");
		public void Sound_Sticky_Play() => _sound_Sticky.PostStateMachineEvent("play");

		protected override void InitializeComponents()
		{
			// The stickyWild root is resolved first, because every other lookup except txtStart
			// and render searches beneath it.
			_stickyWild = _sceneObject.FindById<ControlNode>("stickyWild");
			_ribbon = _stickyWild.FindById<ControlNode>("ribbon");
			_btnStart = _stickyWild.FindById<ButtonNode>("btnStart");
			_atop_2 = _stickyWild.FindById<RenderTargetNode>("atop_2");
			_atop_1 = _stickyWild.FindById<RenderTargetNode>("atop_1");
			_txt_totalBet = _stickyWild.FindById<BitmapTextNode>("txt_totalBet");
			_txt_stickyWils = _stickyWild.FindById<BitmapTextNode>("txt_stickyWils");
			_txt_freeSpins = _stickyWild.FindById<BitmapTextNode>("txt_freeSpins");
			_txt_youWin = _stickyWild.FindById<BitmapTextNode>("txt_youWin");
			_atop_3 = _stickyWild.FindById<RenderTargetNode>("atop_3");
			_rT_coin = _stickyWild.FindById<RenderTargetNode>("RT_coin");
			_sound_Sticky = _stickyWild.FindById<ControlNode>("sound_Sticky");
			// txtStart and render are nested deeper, so btnStart and RT_coin must already be set.
			_txtStart = _btnStart.FindById<BitmapTextNode>("txtStart");
			_render = _rT_coin.FindById<ControlNode>("render");
			// The base call comes last, after all fields are populated.
			base.InitializeComponents();
		}
	}
}
