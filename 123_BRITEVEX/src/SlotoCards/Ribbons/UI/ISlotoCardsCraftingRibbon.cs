/*
 * Extends IRibbon with crafting timer control and switches for the archive menu and the more
 * button; IsTimerVisible is settable alongside HideTimer and ShowTimer.
 */
using System;
using BRITEVEX.Shared.Collectibles.Ribbons.UI;

namespace BRITEVEX.SlotoCards.Ribbons.UI
{
    public interface ISlotoCardsCraftingRibbon : IRibbon
    {
        void WithArchiveMenu();
        bool IsTimerVisible { get; set; }
        void UpdateCraftTimerText(TimeSpan timerSpan);
        void StartCraftingTimer(bool isAlbum, DateTime startDateUtc);
        void HideMoreBtn();
        void HideTimer();
        void ShowTimer();
    }
}
