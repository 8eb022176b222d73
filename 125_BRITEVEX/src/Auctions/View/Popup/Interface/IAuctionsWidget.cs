/*
 * Presenter view contract for the auctions widget that also carries IAuctionsItem. It raises three
 * parameterless click events, reports progress and its maximum as doubles, and offers awaitable
 * methods for progress, the complete state and the flying case animation.
 */
namespace BRITEVEX.Auctions.View.Popup.Interface
{
    using System;
    using System.Threading.Tasks;
    using BRITEVEX.Auctions.View.Presenter.Item;
    using BRITEVEX.Presenters.Presenter;

    public interface IAuctionsWidget : IAuctionsItem, IPresenterView
    {
        event Action WidgetViewClicked;
        event Action OutOfWidgetViewClicked;
        event Action InventoryClicked;

        double Progress { get; }

        double MaxProgress { get; }

        int MaxWidth { get; }

        void SetDescriptionText(string description);
        Task SetCompleteState();
        void ResetProgressBar();
        Task UpdateProgressBar(int percentage);
        void ShowLimit(long limit);
        void HideLimit();
        void ResetTooltip();
        void HideTooltip();
        void ShowTooltip();
        void SetActiveState();
        Task ShowFlyingCaseAnimation();
    }
}
