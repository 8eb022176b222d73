using System;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.CoinsFlyAnimation.View
{
    /// <summary>
    /// The premade coin fly animation (the asset "coins_premade_fly_animation"): coins fly to a balance indication
    /// that counts up. Showing it plays the indication's "show" state; when that has played the first coin has hit
    /// (FirstCoinHit, the count starts), then its "hide" state plays and the animation has ended (AnimationEnded).
    /// </summary>
    [SceneResource("CoinsFlyAnimation/sceneCoinsPremadeFlyAnimation.object")]
    public class CoinsFixedAnimation : UIControlV3
    {
        public ControlNode _coinsIndication;
        public BitmapTextNode _txtBalance;

        public event Action FirstCoinHit = delegate { };
        public event Action AnimationEnded = delegate { };

        public CoinsFixedAnimation(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        public new IFramePulse FramePulse => base.FramePulse;

        public void SetBalance(double balance)
        {
            _txtBalance.Text = ((long)balance).ToString("#,0", System.Globalization.CultureInfo.InvariantCulture);
        }

        public async void CoinsIndication_Show()
        {
            await _coinsIndication.PostStateMachineEventAsync("show");
            if (IsDisposed)
                return;
            FirstCoinHit();
            await _coinsIndication.PostStateMachineEventAsync("hide");
            if (IsDisposed)
                return;
            AnimationEnded();
        }

        protected override void InitializeComponents()
        {
            _coinsIndication = _sceneObject.FindById<ControlNode>("coinsIndication");
            _txtBalance = _coinsIndication.FindById<BitmapTextNode>("txtBalance");
            base.InitializeComponents();
        }
    }
}
