/*
 * Buckets view addressed by int bucket index. It lights and animates buckets, sets their values,
 * colours and icon nodes, and reports changes through BucketValueChanged.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Presenters.Presenter;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.Pachinko.View.Presenter.Interface
{
    public interface IPachinkoGameBucketsView : IPresenterView
    {
        event Action<int> BucketValueChanged;

        void LightBucketUp(int bucketIndex);
        void StartBucketHitRedAnimation(int bucketIndex);
        void StartBucketHitGreenAnimation(int bucketIndex);
        void StartBucketHitYellowAnimation(int bucketIndex);
        void ZoomOutField();
        void SetAllBucketValues(double[] rewards);
        void SetBucketsColor(int[] bucketsConfig);
        /// <summary>
        /// The colour here is a plain int code, not an enum.
        /// </summary>
        void SetBucketColor(int index, int color);
        void SetBucketValue(int bucketIndex, double value);
        void SetBucketAdditional(int bucketIndex, AbstractNode icon);
        void ResetBucketIcon(int bucketIndex);
        void AnimateBucket(int bucketIndex);
        /// <summary>
        /// The only async member. It takes the changed indexes and the bucket models and returns a
        /// Task to await.
        /// </summary>
        Task AnimateDiffBuckets(int[] diffIndexes, PachinkoBucketModel[] bucketModels);
    }
}
