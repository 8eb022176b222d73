/*
 * Tooltip layer of the cards selection screen. It reports wheel taps by index and superstar,
 * continue and choose-for-me touches. It shows one tooltip by type with optional view data, sets
 * the coin value of three wheel tooltips and toggles an alert.
 */
using System;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.ViewData;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.View
{
    public interface ICardsSelectionScreenTooltipsView : ICardsSelectionTouchableView
    {
        event Action<int> OnWheelSelected;
        event Action OnSuperstarSelected;
        event Action OnContinueSelected;
        event Action OnChoseForMeTouched;

        void InitTooltips();
        void ShowTooltip(TooltipType type, TooltipViewData viewData = null);
        void HideAllTooltips();
        void InitFirstWheelTooltip(double v);
        void InitSecondWheelTooltip(double v);
        void InitThirdWheelTooltip(double v);
        void ShowAlert();
        void HideAlert();
        void CreateSelectedAmountTooltipView();
    }
}
