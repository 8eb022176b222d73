/*
 * Gem-win popup that binds a "gemsState" control and the text and button nodes nested in it.
 * SetAmount writes a comma-formatted number into the amount text. OnShow first sends "show" to the
 * gem state machine and then runs the base show logic. Other methods post "default", "idle" or
 * "hide", and the collect button is registered as the close button. Disposing is raised before
 * base disposal.
 */
using System;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.DoorsGame.View.Contract;
using BRITEVEX.DynamicAssets.Implementation;

namespace BRITEVEX.DoorsGame.View.Popups
{
    [SceneResourceAttribute("DoorsGame/Popups/GemsWin/scenePopupsGemsWin@.object")]
    public class DoorsGameGemsWinView : PopupV3<Monosyne.Unit>, IDoorsGameGemsWinView
    {
        public ControlNode _gemsState;
        public BitmapTextNode _txtYouFound;
        public ButtonNode _btnCollectNow;
        public BitmapTextNode _amountTxt;
        public BitmapTextNode _txtBtn;

        public event Action Disposing = delegate { };

        public DoorsGameGemsWinView(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // _btnCollectNow must already be bound when the constructor reaches this line, because
            // its current value is what HandleCloseButton receives.
            HandleCloseButton(_btnCollectNow);
        }

        public void SetAmount(double amount)
        {
            // Unlike the coin popups, the number appears at once with no count-up animation.
            _amountTxt.TextRenderer.Text = amount.ToCommaSeparatedString();
        }

        public override void OnShow()
        {
            // The show event is posted before base.OnShow, so the state machine changes before the
            // base popup's own show handling.
            GemsState_Show();
            base.OnShow();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Listeners are told before base.Dispose tears the popup down.
                Disposing();
            }
            base.Dispose(disposing);
        }

        public void GemsState_Default()
        {
            _gemsState.PostStateMachineEvent("default");
        }

        public void GemsState_Show()
        {
            _gemsState.PostStateMachineEvent("show");
        }

        public void GemsState_Idle()
        {
            _gemsState.PostStateMachineEvent("idle");
        }

        public void GemsState_Hide()
        {
            _gemsState.PostStateMachineEvent("hide");
        }

        public void BtnCollectNow_Up()
        {
            _btnCollectNow.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            // Every node except _gemsState is found inside another bound node, so the lookups must
            // stay in this order: state control, then its children, then the label inside the
            // button.
            _gemsState = this._sceneObject.FindById<ControlNode>("gemsState");
            _txtYouFound = this._gemsState.FindById<BitmapTextNode>("txtYouFound");
            _btnCollectNow = this._gemsState.FindById<ButtonNode>("btnCollectNow");
            _amountTxt = this._gemsState.FindById<BitmapTextNode>("amountTxt");
            _txtBtn = this._btnCollectNow.FindById<BitmapTextNode>("txtBtn");

            base.InitializeComponents();
        }
    }
}
