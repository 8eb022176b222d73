/*
 * Bottom panel of the cards selection screen. It raises continue, choose-for-me, deselect-all and
 * show-only-chosen clicks, and inherits a touch event. It shows the remaining stars, superstar
 * progress, three milestone prices and which wheels are enabled. Progress, superstar count and
 * opening or closing the cards counter return tasks; the other updates are void. The choose-for-me
 * control can be switched to a deselect-all control.
 */
using System;
using System.Threading.Tasks;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.View
{
    internal interface ICardsSelectionScreenBottomPanelView : ICardsSelectionTouchableView
    {
         event Action ContinueButtonClicked;
         event Action ChooseForeMeButtonClicked;
         event Action DeselectAllButtonClicked;
         event Action ShowOnlyChosenButtonClicked;
         int MaxSuperStarsCount { get; }
         Task SetProgress(float progress);
         void ShowProgressChangeText(float progress, string text);
         void SetContinueButtonActive(bool active);
         void SetRemainingStarsCount(int value);
         void SetSuperStarsCountText(string value);
         void SetMilestones(int firstPrice, int secondPrice, int thirdPrice);
         void EnableWheel(int index, bool enable);
         void SetMaxSuperStarsCount(int count);
         Task SetSuperStarsCount(int count, bool increase);
         Task OpenCardsCounter(bool withStars);
         Task CloseCardsCounter();
         void PlaySuperStarFullAnimation();
         void PlaySuperStarDefaultAnimation();
         void ShowAmoutTooltip(int stars);
         void HideAmoutTooltip();
         void ShowChooseForMePanel();
         void InitializeBottomPanel();
         void InitializeSegmentedMapping();
         void SetChooseForMeEnabled(bool isChooseForMeEnabled);
         void SwitchChooseForMeToDeselectAll(bool isChooseForMe);
         void PlayChooseForMeAnimation();
         void PlayDeselectAllAnimation();
    }
}
