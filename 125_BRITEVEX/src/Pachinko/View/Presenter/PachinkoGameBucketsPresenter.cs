/*
 * Turns game-model data into bucket visuals: hit highlights, coin values, colours and the
 * extra-SKU icons attached to each bucket. After a ball drops, UpdateGameData lights the hit
 * bucket and zooms the field out. It also shakes the bucket if that drop won any additional SKU.
 * Icons must be added through AddBucketIcons before any method that reads them by bucket index.
 * For deluxe boards, values are worked out up front and written one bucket at a time whenever the
 * view raises BucketValueChanged. Disposal clears the stored SKUs, disposes the icons and unhooks
 * that event.
 */
using System.Threading.Tasks;
using BRITEVEX.Pachinko.Service;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.View.Presenter.Interface;
using BRITEVEX.Presenters.Presenter;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext;

namespace BRITEVEX.Pachinko.View.Presenter
{
    public class PachinkoGameBucketsPresenter : PresenterBase<IPachinkoGameBucketsView>, IPachinkoGamePresenter
    {
        /// <summary>
        /// Index i holds the icon for bucket i, because AddBucketIcons appends in bucket order. An
        /// entry may be null, and each reader checks for that.
        /// </summary>
        private readonly List<PachinkoSkuIconView> _skuIcons;
        private double[] _deluxePrizesValues;
        /// <summary>
        /// Bucket index mapped to the extra reward shown there in deluxe mode. It starts empty, so
        /// Clear in OnViewDispose never meets a null.
        /// </summary>
        private Dictionary<int, PachinkoRewardModel> _deluxeAdditionalSkus;

        public PachinkoGameBucketsPresenter(PresenterParameters parameters) : base(parameters)
        {
            _skuIcons = new List<PachinkoSkuIconView>();
            _deluxeAdditionalSkus = new Dictionary<int, PachinkoRewardModel>();
        }

        public void UpdateGameData(PachinkoGameModel gameModel)
        {
            var lastBall = gameModel.LastDroppedBall;
            if (lastBall != null)
            {
                // Only the classic board colours the hit by ball type. Every other board type uses
                // one yellow hit animation.
                if (gameModel.BoardType == "pachinko-classic")
                {
                    HighlightBucketClassic(lastBall);
                }
                else
                {
                    View.StartBucketHitYellowAnimation(lastBall.BucketIndex);
                }

                View.ZoomOutField();
                
                // Animates the bucket as soon as any reward of this drop counts as an additional
                // SKU; plain coin-only drops only get the highlight.
                if (gameModel.LastDropBucketRewards.Any(reward => PachinkoSkuId.IsAdditionalSku(reward.SkuId)))
                {
                    View.AnimateBucket(lastBall.BucketIndex);
                }
            }
        }

        private void HighlightBucketClassic(PachinkoBallModel lastBall)
        {
            if (lastBall.Type == BallType.Red)
            {
                View.StartBucketHitRedAnimation(lastBall.BucketIndex);
            }
            else
            {
                View.StartBucketHitGreenAnimation(lastBall.BucketIndex);
            }
        }

        public void LightBucketJackpotBall(int bucketIndex, bool showSkuWin)
        {
            View.LightBucketUp(bucketIndex);
            if (showSkuWin)
            {
                View.AnimateBucket(bucketIndex);
            }
        }

        /// <summary>
        /// withBase is passed through to GetBucketCoinsReward for each bucket, which decides
        /// whether base coins are included in the shown value.
        /// </summary>
        public void SetBucketValues(PachinkoGameModel model, bool withBase)
        {
            View.SetAllBucketValues(GetBucketCoinsRewards(model, withBase));
            foreach (var valuePair in model.GetPossibleBucketsAdditionalSkus())
            {
                // Indexing _skuIcons assumes AddBucketIcons has already supplied an entry at every
                // key returned by GetPossibleBucketsAdditionalSkus. A missing index throws, and a
                // null entry is skipped.
                if (_skuIcons[valuePair.Key] != null)
                {
                    IconCustomizer.PachinkoRewardIconCustomizer.Perform(_skuIcons[valuePair.Key], valuePair.Value,
                        false);
                }
            }
        }

        public Task AnimateDiffBuckets(PachinkoGameModel model)
        {
            return View.AnimateDiffBuckets(model.BucketsDiffIndexes, model.Buckets);
        }

        public void SetBucketsColor(int[] bucketsConfig)
        {
            // A null colour config leaves the current bucket colours unchanged.
            if (bucketsConfig != null)
            {
                View.SetBucketsColor(bucketsConfig);
            }
        }

        public void SetBucketColor(int index, int color)
        {
            View.SetBucketColor(index, color);
        }

        public void SetDeluxeBucketValues(PachinkoGameModel model)
        {
            // Captures the values now, without withBase, so the view can reveal them bucket by
            // bucket later through SetBucketDeluxeValue.
            _deluxePrizesValues = GetBucketCoinsRewards(model);
            _deluxeAdditionalSkus = model.GetPossibleBucketsAdditionalSkus();
            View.BucketValueChanged += SetBucketDeluxeValue;
        }

        public void AddBucketIcons(List<PachinkoSkuIconView> icons)
        {
            for (var i = 0; i < icons.Count; i++)
            {
                var icon = icons[i];
                _skuIcons.Add(icon);
                // The list position i is used as the bucket index, so icons must arrive ordered by
                // bucket.
                View.SetBucketAdditional(i, icon);
            }
        }

        private void SetBucketDeluxeValue(int bucketIndex)
        {
            // Reads the arrays filled by SetDeluxeBucketValues, so it can only run after that call
            // has subscribed it.
            View.SetBucketValue(bucketIndex, _deluxePrizesValues[bucketIndex]);
            View.ResetBucketIcon(bucketIndex);
            var skuIcon = _skuIcons[bucketIndex];
            if (skuIcon != null)
            {
                // Resets the icon first, so a bucket with no deluxe SKU ends up with a blank icon
                // rather than the reward it showed before.
                skuIcon.ResetState();
                if (!_deluxeAdditionalSkus.IsNullOrEmpty() && _deluxeAdditionalSkus.TryGetValue(bucketIndex, out var reward))
                {
                    IconCustomizer.PachinkoRewardIconCustomizer.Perform(skuIcon, reward, false);
                }
            }
        }

        private static double[] GetBucketCoinsRewards(PachinkoGameModel model, bool withBase = false)
        {
            // One entry per bucket. For example, a model with 7 buckets yields 7 values, and index
            // i holds GetBucketCoinsReward(i, withBase).
            var coinsRewards = new double[model.Buckets.Length];
            for (var i = 0; i < model.Buckets.Length; i++)
            {
                coinsRewards[i] = model.GetBucketCoinsReward(i, withBase);
            }

            return coinsRewards;
        }

        protected override void OnViewDispose()
        {
            _deluxeAdditionalSkus.Clear();
            _skuIcons.DisposeAll();
            View.BucketValueChanged -= SetBucketDeluxeValue;
            base.OnViewDispose();
        }
    }
}
