/*
 * Shows a purchase confirmation inside the store popup's scene and returns the player's answer as
 * a task. ShowTooltip finds the "pre_store" node and its parts, sets the box icon for the purchase
 * type and the price text, subscribes both buttons, then awaits a TaskCompletionSource that the
 * first button click completes with true or false.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using PaymentPageTemplate.API.Model;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.InGameStore.View;
using BRITEVEX.InGameStore.View.PetStore;
using BRITEVEX.InGameStore.Contracts;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.InGameStore.Controller
{
    public class PurchaseConfirmTooltipController : ControllerBase
    {
        private ControlNode _tooltip;
        private ButtonNode _buttonConfirm;
        private ButtonNode _buttonNotConfirm;

        /// <summary>
        /// Replaced on every ShowTooltip call, so only the latest call's task is completed by the
        /// buttons.
        /// </summary>
        private TaskCompletionSource<bool> _result;

        protected override void OnInitialize() { }

        protected override void OnStart() { }

        protected override void OnStop() { }

        protected override void OnDispose() { }

        public async Task<bool> ShowTooltip(StorePopupBase storePopup, Int32 purchaseType, PaymentPageTemplateOptionModel paymentOptions)
        {
            // Returns false without showing anything when the popup is missing, disposed or has no
            // scene.
            if (storePopup == null
                || storePopup.Scene == null
                || storePopup.IsDisposed
            )
            {
                return false;
            }

            _tooltip = storePopup.Scene.FindById<ControlNode>("pre_store");
            var iconBox = _tooltip.FindById<ControlNode>("box_icon");
            var confirmText = _tooltip.FindById<MultilineBitmapTextNode>("confirm_purchase_price");
            _buttonConfirm = _tooltip.FindById<ButtonNode>("btn_confirm");
            _buttonNotConfirm = _tooltip.FindById<ButtonNode>("btn_not_confirm");

            _result = new TaskCompletionSource<bool>();

            // The icon is reset to "default" first and then set by type, so purchase type 2 posts
            // "icon_2".
            iconBox.PostStateMachineEvent("default");
            iconBox.PostStateMachineEvent($"icon_{purchaseType}");

            _tooltip.PostStateMachineEvent("confirm_purchase");

            var cost = (int)paymentOptions.Cost;
            confirmText.ChangeText(cost.ToString());
            
            _buttonConfirm.Clicked += Confirmed;
            _buttonNotConfirm.Clicked += NotConfirmed;

            return await _result.Task;
        }

        private void NotConfirmed()
        {
            _buttonNotConfirm.Clicked -= NotConfirmed;
            _tooltip.PostStateMachineEvent("default");

            // The guard stops SetResult from throwing when the task is already completed, since
            // each handler removes only its own subscription.
            if (!_result.Task.IsCompleted)
            {
                _result.SetResult(false);
            }
        }

        private void Confirmed()
        {
            _buttonConfirm.Clicked -= Confirmed;
            _tooltip.PostStateMachineEvent("default");

            if (!_result.Task.IsCompleted)
            {
                _result.SetResult(true);
            }
        }
    }
}
