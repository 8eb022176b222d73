/*
 * Declares the rewards scroll view: a purchased animation, points progress text and its scroll
 * container.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.Bar.View.RewardsScroll
{
    public interface IDashesBarScrollView : IPresenterView
    {
        void ShowPurchasedAnimation();
        void SetPointsProgress(string progress);
        ContainerNode ScrollContainer { get; }
    }
}
