/*
 * Shows a countdown towards a given expiration date, or hides it.
 */
using System;

namespace BRITEVEX.Clans.Arena.Banners.View.Presenter
{
    public interface IBannerExpirationTimerPresenter
    {
        void ShowTimer(DateTime expirationDate);
        void HideTimer();
    }
}
