/*
 * Shared base for popups that count a coin amount up on show and report a collect click. A caller
 * stores the target with SetCoins before the popup is shown. OnShow then animates from 0 to that
 * amount through SetCoinsAmount, which writes the formatted number into CoinsText. Derived classes
 * supply the button, text node and pin-point node through abstract properties. The first collect
 * click unsubscribes itself and raises CollectButtonClicked with the pin-point node. Dispose
 * unsubscribes again, disposes the animator and raises Disposing.
 */
using System;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI;
using BRITEVEX.DoorsGame.View.Contract;
using BRITEVEX.DynamicAssets.Implementation;
using Animator = Monosyne.Ext.Utils.Animator;

namespace BRITEVEX.DoorsGame.View.Popups
{
    public abstract class DoorsGameCoinsPopupBase : PopupV3<Monosyne.Unit>, IDoorsGameCoinsWinView
    {
        private readonly Animator _animator;

        /// <summary>
        /// Both events start with an empty delegate, so they can be raised without a null check
        /// even when nobody subscribed.
        /// </summary>
        public event Action<ContainerNode> CollectButtonClicked = delegate { };
        public event Action Disposing = delegate { };

        private double CoinsAmount;
        protected abstract ButtonNode CollectButton { get; }
        protected abstract ContainerNode CoinsAnimationPinPoint { get; }
        protected abstract AbstractTextRendererNode CoinsText { get; }

        protected DoorsGameCoinsPopupBase(ContainerNode node, Monosyne.Content.IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            _animator = new Animator(FramePulse);
            // CollectButton is read inside the base constructor, so a derived class's override
            // must return a field that is already bound at this point.
            CollectButton.Clicked += OnBtnCollectClicked;
        }

        public override void OnShow()
        {
            // The target is read from CoinsAmount when the popup is shown; if SetCoins was never
            // called, the animation runs from 0 to 0 and the text shows zero.
            _animator.Interpolation(
                3500,
                0.0,
                CoinsAmount,
                SetCoinsAmount,
                MathHelper.LinearInterpolation);
        }

        public void HideCoinsAmountView()
        {
            CoinsText.Hidden = true;
        }

        public void SetCoins(double amount)
        {
            CoinsAmount = amount;
        }

        private void SetCoinsAmount(double amount)
        {
            CoinsText.TextRenderer.Text = amount.ToCommaSeparatedString();
        }

        protected virtual void OnBtnCollectClicked()
        {
            // Removing the handler before raising the event makes the click report only once, even
            // if the button is pressed again.
            CollectButton.Clicked -= OnBtnCollectClicked;
            CollectButtonClicked(CoinsAnimationPinPoint);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dispose also removes the handler, which covers a popup that is disposed without
                // ever being clicked.
                CollectButton.Clicked -= OnBtnCollectClicked;
                _animator.Dispose();
                Disposing();
            }
            base.Dispose(disposing);
        }
    }
}
