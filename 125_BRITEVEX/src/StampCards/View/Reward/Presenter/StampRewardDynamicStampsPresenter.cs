/*
 * Lays the stamp item views and the coin side by side, centred in the view's stamps container, and
 * animates them in step with the coin. ShowStamps and HideStamps start a coin animation and, on
 * every frame pulse, reveal or hide each stamp once the coin's x position passes it. They raise
 * StampsShown or StampsHidden when the coin's own animation ends. PutStamp marks one stamp,
 * rescales the stamps before it and raises StampPlaced when the coin finishes scaling. Each action
 * first drops the handlers of any earlier one, so only the latest action's callbacks run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.StampCards.View.Reward.Interfaces;

namespace BRITEVEX.StampCards.View.Reward.Presenter
{
    public class StampRewardDynamicStampsPresenter : PresenterBase<IStampRewardDynamicStamps>
    {
        #region Events

        public event Action StampsShown = () => { };
        public event Action StampsHidden = () => { };
        public event Action StampPlaced = () => { };

        #endregion

        #region Fields

        private readonly IStampRewardCoinView _coin;
        private readonly IStampRewardStampItemView[] _stamps;

        /// <summary>
        /// Count of leading stamps shown filled; stamps at index _filledStamps and above show
        /// empty.
        /// </summary>
        private readonly int _filledStamps;

        /// <summary>
        /// Holds the stamps the coin has not yet passed in the running show or hide; it is refilled
        /// from _stamps whenever either one starts.
        /// </summary>
        private List<IStampRewardStampItemView> _stampsToUpdate;

        #endregion

        public StampRewardDynamicStampsPresenter(PresenterParameters parameters, StampRewardStampsParameters stampParams)
            : base(parameters)
        {
            _stamps = stampParams.Stamps;
            _coin = stampParams.Coin;
            _filledStamps = stampParams.FilledStamps;
            _stampsToUpdate = new List<IStampRewardStampItemView>();

            AddStamps();
        }

        /// <summary>
        /// Centres the row: the start x is the rounded half of the container width left over after
        /// all item widths. For example, a 500-wide container with four 80-wide stamps and a
        /// 100-wide coin (420 in total) starts at 40. That puts the stamps at 40, 120, 200 and 280
        /// and the coin at 360.
        /// </summary>
        private void AddStamps()
        {
            List<IStampRewardItem> items = new List<IStampRewardItem>();
            items.AddRange(_stamps);
            // The coin is added last, so it sits to the right of every stamp.
            items.Add(_coin);

            var stampsWidth = items.Select(node => node.Width).Sum();
            var stampPositionX =
                (float) Math.Round((View.StampsContainer.BoundingRect.Width - stampsWidth) / 2f);

            foreach (var item in items)
            {
                item.PositionX = stampPositionX;
                View.StampsContainer.AddChild(item.Node);
                stampPositionX += item.Width;
            }
        }

        #region Show

        public void ShowStamps()
        {
            Unsubscribe();
            SendNodeToFront(_coin);

            _coin.CoinEnterFinished += StampsShowFinished;
            _stampsToUpdate = new List<IStampRewardStampItemView>(_stamps);
            _coin.FramePulse.FramePulsate += UpdateShowStamps;
            _coin.ShowCoin();
        }

        private void UpdateShowStamps(float delta)
        {
            // Iterating backwards lets passed stamps be removed from the list without skipping the
            // next one.
            for (int i = _stampsToUpdate.Count - 1; i >= 0; i--)
            {
                var stamp = _stampsToUpdate[i];
                if (stamp.PositionX < _coin.PositionX)
                {
                    ShowStamp(stamp);
                    _stampsToUpdate.Remove(stamp);
                }
            }
        }

        private void ShowStamp(IStampRewardStampItemView stamp)
        {
            // A stamp's array position decides its look: with _filledStamps 2, stamps 0 and 1 show
            // filled and the rest show empty.
            if (Array.IndexOf(_stamps, stamp) < _filledStamps)
            {
                stamp.ShowStamp();
            }
            else
            {
                stamp.ShowEmptyStamp();
            }
        }

        private void StampsShowFinished()
        {
            _coin.CoinEnterFinished -= StampsShowFinished;
            _coin.FramePulse.FramePulsate -= UpdateShowStamps;
            StampsShown();
        }

        #endregion

        #region Hide

        public void HideStamps()
        {
            Unsubscribe();
            SendNodeToFront(_coin);

            _coin.CoinHideFinished += CoinHideAnimationFinished;
            _stampsToUpdate = new List<IStampRewardStampItemView>(_stamps);
            _coin.FramePulse.FramePulsate += UpdateHideStamps;
            _coin.DisappearCoin();
        }

        private void UpdateHideStamps(float delta)
        {
            for (int i = _stampsToUpdate.Count - 1; i >= 0; i--)
            {
                var stamp = _stampsToUpdate[i];
                // A stamp is hidden once its x is greater than the coin's.
                if (stamp.PositionX > _coin.PositionX)
                {
                    stamp.HideStamp();
                    _stampsToUpdate.Remove(stamp);
                }
            }
        }

        private void CoinHideAnimationFinished()
        {
            _coin.CoinHideFinished -= CoinHideAnimationFinished;
            _coin.FramePulse.FramePulsate -= UpdateHideStamps;
            StampsHidden();
        }

        #endregion

        #region Place stamp

        public void PutStamp(int stampIndex)
        {
            Unsubscribe();

            // An index at or beyond the stamp count throws before any animation starts.
            if (stampIndex >= _stamps.Length) throw new ArgumentOutOfRangeException(String.Format("Can't place stamp at index {0}), total stamp count {1}", stampIndex, _stamps.Length));

            _coin.CoinScaleFinished += CoinScaleFinished;
            _coin.ScaleCoin();

            var stamp = _stamps[stampIndex];
            stamp.PutStamp();
            SendNodeToFront(stamp);

            // Each earlier stamp gets its distance from the placed one: with stampIndex 3, stamps
            // 0, 1 and 2 get 2, 1 and 0.
            for (int i = 0; i < stampIndex; i++)
            {
                _stamps[i].ScaleStampAtPosition(stampIndex - i - 1);
            }
        }

        private void CoinScaleFinished()
        {
            _coin.CoinScaleFinished -= CoinScaleFinished;
            StampPlaced();
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Gives the item's node draw order 2 and every other child 1; each child is cast to
        /// GameComponent, so a child of another type throws.
        /// </summary>
        private void SendNodeToFront(IStampRewardItem node)
        {
            foreach (var child in View.StampsContainer.Children)
            {
                var item = (Monosyne.Components.GameComponent) child;
                item.DrawOrder = ((object) item == (object) node.Node) ? 2 : 1;
            }
        }

        /// <summary>
        /// Removes the handlers of all three actions, whichever one is running.
        /// </summary>
        private void Unsubscribe()
        {
            _coin.CoinEnterFinished -= StampsShowFinished;
            _coin.CoinHideFinished -= CoinHideAnimationFinished;
            _coin.CoinScaleFinished -= CoinScaleFinished;
            _coin.FramePulse.FramePulsate -= UpdateShowStamps;
            _coin.FramePulse.FramePulsate -= UpdateHideStamps;
        }

        #endregion

        protected override void OnViewDispose()
        {
            base.OnViewDispose();
            Unsubscribe();
        }
    }
}
