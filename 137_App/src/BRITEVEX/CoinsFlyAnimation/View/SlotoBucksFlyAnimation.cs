using System;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.CoinsFlyAnimation.View
{
    /// <summary>
    /// The SlotoBucks accumulation animation (the asset "sloto_bucks_accumulation_animation"): bucks fly to a balance
    /// indication that counts up. Showing it plays the indication's "show" state; when that has played the balance may
    /// count (ReadyForUpdateBalance), then its "hide" state plays and the animation has ended (AnimationEnded).
    /// </summary>
    [SceneResource("CoinsFlyAnimation/sceneSlotoBucksAccumulationAnimation.object")]
    public class SlotoBucksFlyAnimation : UIControlV3
    {
        public ControlNode _bucksIndication;
        public BitmapTextNode _txtBalance;

        public event Action ReadyForUpdateBalance = delegate { };
        public event Action AnimationEnded = delegate { };

        public SlotoBucksFlyAnimation(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        public new IFramePulse FramePulse => base.FramePulse;

        public void SetBalance(double balance)
        {
            _txtBalance.Text = Math.Round(balance, 2).ToString("#,0.##", System.Globalization.CultureInfo.InvariantCulture);
        }

        public async void CoinsIndication_Show()
        {
            await _bucksIndication.PostStateMachineEventAsync("show");
            if (IsDisposed)
                return;
            ReadyForUpdateBalance();
            await _bucksIndication.PostStateMachineEventAsync("hide");
            if (IsDisposed)
                return;
            AnimationEnded();
        }

        protected override void InitializeComponents()
        {
            _bucksIndication = _sceneObject.FindById<ControlNode>("bucksIndication");
            _txtBalance = _bucksIndication.FindById<BitmapTextNode>("txtBalance");
            base.InitializeComponents();
        }
    }
}
