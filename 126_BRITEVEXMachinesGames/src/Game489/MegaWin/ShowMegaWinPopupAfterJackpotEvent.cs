/*
 * Empty event whose type alone requests the mega win popup after a jackpot.
 */
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Games.Game489.MegaWin
{
    public class ShowMegaWinPopupAfterJackpotEvent : IEvent
    {
        public ShowMegaWinPopupAfterJackpotEvent() { }
    }
}
