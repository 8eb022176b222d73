/*
 * Shows the Cash Link jackpot win popup. The caller first picks the Mega or Super panel and its
 * amount through WithData. OnShow then starts the popup's show animation and, without waiting for
 * it, the close button's "start" animation. The back button and the close button only take effect
 * after that second animation finishes. Dispose cancels a shared token, so a continuation still
 * pending after disposal does not touch the popup.
 */
using System;
using System.Linq.Expressions;
using Microsoft.Xna.Framework.GamerServices;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Tools;
using Monosyne.Utils;
using SF.Common;
using SF.Common.UI;
using Core.Utils;
using BRITEVEX.Jackpot;
using System.Threading;

namespace BRITEVEX.Jackpot.View
{
    [SceneResource("Jackpot/CashLink/JackpotPopup/scene@.object", ScreenConstructor.Type2)]
    public class CashLinkWinPopup : PopupV3<Unit>
    {
        /// <summary>
        /// Cancelled in Dispose. EnableCloseBtnAfterShow checks it before and after its await, so a
        /// popup disposed mid-animation never gets its close button wired.
        /// </summary>
        private readonly CancellationTokenSource _disposeCancellationTokenSource;
        /// <summary>
        /// Set to true by OnShow and cleared only after the close button's "start" animation
        /// completes, so the back button is ignored while the popup is still appearing.
        /// </summary>
        private bool _disableBackButton;

        public ButtonNode _close;
        public ControlNode _jp_panel;
        public BitmapTextNode _txt_mega;
        public BitmapTextNode _txt_super;

        public CashLinkWinPopup(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            _disposeCancellationTokenSource = new CancellationTokenSource();
        }

        /// <summary>
        /// Returns this so calls can be chained. A type other than Mega or Super leaves the panel
        /// state and both amount texts as they are.
        /// </summary>
        public CashLinkWinPopup WithData(CashLinkJackpotType type, double winAmount)
        {
            if (type == CashLinkJackpotType.Mega)
            {
                Jp_panel_Mega();
                _txt_mega.TextLineRenderer.Text = winAmount.ToCommaSeparatedString();
            }
            else
            {
                if (type == CashLinkJackpotType.Super)
                {
                    Jp_panel_Super();
                    _txt_super.TextLineRenderer.Text = winAmount.ToCommaSeparatedString();
                }
            }
            return this;
        }

        public override void OnShow()
        {
            _disableBackButton = true;
            // Not awaited, so the show animation runs alongside the close button's "start"
            // animation started on the next line.
            base.Content.GetFirstChild<ControlNode>().PostStateMachineEventAsync("show");
            EnableCloseBtnAfterShow();
        }

        protected override void OnBackButton()
        {
            if (_disableBackButton == false)
            {
                DoClose(Unit.Nothing);
            }
        }

        protected override void Dispose(bool disposing)
        {
            _disposeCancellationTokenSource.Cancel();
            base.Dispose(disposing);
        }

        /// <summary>
        /// async void, so callers cannot await it. Its effects land on a later continuation once
        /// the "start" animation task ends.
        /// </summary>
        private async void EnableCloseBtnAfterShow()
        {
            if (!_disposeCancellationTokenSource.IsCancellationRequested)
            {
                await TaskUtils.Run(() => _close.PostStateMachineEventAsync("start"), _disposeCancellationTokenSource.Token);    
            }

            // Checked again because Dispose may run while the await above is pending.
            if (!_disposeCancellationTokenSource.IsCancellationRequested)
            {
                _disableBackButton = false;
                // Wired only here, so clicks on the close button do nothing until the intro
                // animation of the button has finished.
                base.HandleCloseButton(_close);    
            }
        }

        public void Close_Default()
        {
            _close.PostStateMachineEvent("default");
        }

        public void Close_Start()
        {
            _close.PostStateMachineEvent("start");
        }

        public void Close_Up()
        {
            _close.PostStateMachineEvent("up");
        }

        public void Jp_panel_Default()
        {
            _jp_panel.PostStateMachineEvent("default");
        }

        public void Jp_panel_Mega()
        {
            _jp_panel.PostStateMachineEvent("mega");
        }

        public void Jp_panel_Super()
        {
            _jp_panel.PostStateMachineEvent("super");
        }

        /// <summary>
        /// The two text nodes are searched under _jp_panel, so it must be assigned before them.
        /// </summary>
        protected override void InitializeComponents ()
		{
			_close = _sceneObject.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("close");
			_jp_panel = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("jp_panel");
			_txt_mega = _jp_panel.FindById<Monosyne.Scene.V3.BitmapTextNode>("txt_mega");
			_txt_super = _jp_panel.FindById<Monosyne.Scene.V3.BitmapTextNode>("txt_super");
			base.InitializeComponents ();
		} // InitializeComponents
    }
}
