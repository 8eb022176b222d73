/*
 * Power-up timer view for the map: shown with a remaining TimeSpan, updated with new values, then
 * hidden at once or animated; raises an info-click event.
 */
using System;
using JetBrains.Annotations;

namespace BRITEVEX.Adventures.View.Map
{
    public interface IAdventuresPowerUpMapView
    {
        [UsedImplicitly]
        event Action PowerUpInfoClicked;

        void ShowPowerUpTimer(TimeSpan remainingTime);
        void HidePowerUpTimer();
        void HidePowerUpTimerWithAnimation();
        void UpdateRemainingPowerUpTime(TimeSpan seconds);
    }
}
