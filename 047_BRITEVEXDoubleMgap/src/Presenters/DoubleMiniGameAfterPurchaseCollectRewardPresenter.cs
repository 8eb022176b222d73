/*
 * Drives the collect-reward popup. The constructor first lets the view wire its own controls, then
 * attaches this presenter to the view's Disposing, CollectClicked and StartCounting events. The
 * reward given to SetReward is only stored. It reaches the view when the view raises
 * StartCounting. A collect click is passed on through this presenter's CollectClicked, and
 * disposing the view detaches all three handlers.
 */
using System;
using Monosyne;
using BRITEVEX.DoubleMgap.View;
using BRITEVEX.Presenters.Presenter;
using SM.Scaling;

namespace BRITEVEX.DoubleMgap.Presenters
{
    public class DoubleMiniGameAfterPurchaseCollectRewardPresenter : PresenterBase<IDoublewMiniGameAfterPurchaseCollectRewardView>
    {
        public event Action CollectClicked = () => { };

        private double _finalReward;
        public DoubleMiniGameAfterPurchaseCollectRewardPresenter(PresenterParameters parameters) : base(parameters)
        {
            View.Subscribe();
            Subscribe();
        }

        public void SetReward(double finalReward)
        {
            _finalReward = finalReward;
        }

        private void OnStartCounting()
        {
            // If SetReward was never called before this event, the view is given a reward of 0.
            View.SetReward(_finalReward);
        }

        public void ToggleCollectButton(bool enable)
        {
            View.ToggleBtn(enable);
        }

        public void CloseView()
        {
            View.DoClose(Unit.Nothing);
        }

        private void Subscribe()
        {
            View.Disposing += OnDispose;
            View.CollectClicked += OnCollectClicked;
            View.StartCounting += OnStartCounting;
        }

        private void Unsubscribe()
        {
            View.Disposing -= OnDispose;
            View.CollectClicked -= OnCollectClicked;
            View.StartCounting -= OnStartCounting;
        }

        private void OnDispose()
        {
            Unsubscribe();
        }
        private void OnCollectClicked()
        {
            CollectClicked();
        }
    }
}
