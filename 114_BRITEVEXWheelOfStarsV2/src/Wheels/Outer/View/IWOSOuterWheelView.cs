/*
 * Declares the outer wheel view: synchronous per-wedge setters keyed by an int index, two events
 * (one of them carries an int), and three awaitable tasks that resolve to Unit;
 * TransitionAnimation comes with and without an int array of wedge indexes.
 */
namespace BRITEVEX.WheelOfStarsV2.Wheels.Outer.View
{
    using System;
    using System.Threading.Tasks;
    using Monosyne;

    public interface IWOSOuterWheelView
    {
        void SetupOuterReward(int wedgeIndex, string imageUrl);
        void SetupOuterRewardText(int wedgeIndex, string value);
        void SetupWedgeBg(int wedgeIndex, bool value);
        event Action TransitionAnimationHide;
        event Action<int> OnWadgeShouldBeRefreshed;

        Task<Unit> TransitionAnimation();
        Task<Unit> TransitionAnimation(int[] wedgedIndexes);
        Task<Unit> SetupImagesForUpdating(int[] wedges, string assetKey);
    }
}
