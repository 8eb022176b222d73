/*
 * View contract for one mid reward icon. It has an awaitable appearing animation and a
 * disappearing one delayed in milliseconds, holds an image and a SKU icon, and switches between
 * idle, ready-to-collect, collected and disabled states. It reports clicks and whether it is
 * disposed.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Clans.Arena.Challenges.Arena.View
{
    public interface IClanChallengesMidRewardIconView : IPresenterView, IDisposable
    {
        event Action OnIconClicked;

        Task ShowAppearing();
        void ShowDisappearing(int delayMs);

        void SetImageUrl(string imageUrl);
        void AddSkuIcon(AbstractNode skuIcon);

        void ShowCollectedState();
        void ShowIdleState();
        void ShowCollectedAppearingMark();
        void ShowCollectedStaticMark();
        void ShowReadyToCollectAnimation(int delay);
        void ShowDisabledState();
        void HideAll();

        AbstractNode GetScene { get; }
        bool IsDisposed { get; }
    }
}
