/*
 * Free-spins progress popup that wires its own collect button instead of relying on a presenter.
 * The constructor hooks the button to ClosePopup, and Show plays the progress node's show event.
 * Clicking collect unhooks the button, resets the render node and closes the popup with no result.
 * The remaining methods each post one state-machine event to a scene node.
 */
using System;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.SlotSnakes.Rewards.View
{
	[SceneResource("SlotSnakesModule/game_0/rewards/sceneProgressNotification.object")]
	public class SlotSnakeSnakeFreeSpinsInProgressView : PopupV3<Unit>
	{
		public ControlNode _progress;
		public ButtonNode _btnCollect;
		public MultilineBitmapTextNode _txt_spinToLand;
		public MultilineBitmapTextNode _txt_theTimer;
		public RenderTargetNode _atop_4;
		public RenderTargetNode _rT_coin;
		public ControlNode _sound_btnCollect;
		public ControlNode _sound_stickyFinal;
		public BitmapTextNode _txtGotIt;
		public ControlNode _render;

		/// <summary>
		/// Starts as an empty delegate, so it can be raised with no subscribers and no null check.
		/// </summary>
		public event Action Disposing = () => { };

		protected void ClosePopup()
		{
		    // Unhooks the button first, so later clicks cannot run the close again.
		    _btnCollect.Clicked -= ClosePopup;
		    Render_Default();
		    DoClose(Unit.Nothing);
        }

        public SlotSnakeSnakeFreeSpinsInProgressView(ContainerNode node, Monosyne.Content.IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // Relies on the base constructor having already run InitializeComponents; otherwise
            // _btnCollect would still be null here.
            _btnCollect.Clicked += ClosePopup;
        }

        public void Show()
        {
		    Progress_Show();
        }
        protected override void Dispose(Boolean disposing)
        {
            // Raised only on explicit disposal, before base disposal.
            if (disposing) Disposing();
			base.Dispose(disposing);
        }

        /// <summary>
        /// Each method posts a single named event, and the name must exist in that node's state
        /// machine.
        /// </summary>
        public void Progress_Default() => _progress.PostStateMachineEvent("default");
        public void Progress_Show() => _progress.PostStateMachineEvent("show");
        public void BtnCollect_Up() => _btnCollect.PostStateMachineEvent("up");
        public void Render_Default() => _render.PostStateMachineEvent("default");
        public void Render_Show() => _render.PostStateMachineEvent("show");
        public void Sound_btnCollect_Default() => _sound_btnCollect.PostStateMachineEvent("default");
        public void Sound_btnCollect_Play() => _sound_btnCollect.PostStateMachineEvent("play");
        public void Sound_stickyFinal_Default() => _sound_stickyFinal.PostStateMachineEvent("default");
        public void Sound_stickyFinal_Play() => _sound_stickyFinal.PostStateMachineEvent("play");

        protected override void InitializeComponents()
        {
            // The progress root is found first; btnCollect and RT_coin must follow before txtGotIt
            // and render, which are nested under them.
            _progress = _sceneObject.FindById<ControlNode>("progress");
            _btnCollect = _progress.FindById<ButtonNode>("btnCollect");
            _txt_spinToLand = _progress.FindById<MultilineBitmapTextNode>("txt_spinToLand");
            _txt_theTimer = _progress.FindById<MultilineBitmapTextNode>("txt_theTimer");
            _atop_4 = _progress.FindById<RenderTargetNode>("atop_4");
            _rT_coin = _progress.FindById<RenderTargetNode>("RT_coin");
            _sound_btnCollect = _progress.FindById<ControlNode>("sound_btnCollect");
            _sound_stickyFinal = _progress.FindById<ControlNode>("sound_stickyFinal");
            _txtGotIt = _btnCollect.FindById<BitmapTextNode>("txtGotIt");
            _render = _rT_coin.FindById<ControlNode>("render");
            // Base initialization runs after every node field has been assigned.
            base.InitializeComponents();
        }
    }
}
