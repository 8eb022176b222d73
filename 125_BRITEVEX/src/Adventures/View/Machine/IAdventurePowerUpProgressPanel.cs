/*
 * Declares panel calls for power-up availability, price, and duration in seconds. It also covers
 * hiding the button, showing and hiding the timer, updating the remaining time, and raising a
 * purchase click event.
 */
using System;

namespace BRITEVEX.Adventures.View.Machine
{
    public interface IAdventurePowerUpProgressPanel
    {
        void SetPowerUpAvailable(bool value);
        void ShowPowerUpTimer();
        void SetPowerUpPrice(double value);
        void SetPowerUpDuration(int durationSec);
        void HidePowerUpButton();
        void HidePowerUpTimer();
        void UpdateRemainingPowerUpTime(TimeSpan remainingTime);

        event Action PurchasePowerUpClicked;
    }
}
