/*
 * Event payload for a jackpot win, carrying the win and the running total; WaitAction holds a
 * fresh instance from construction, so it is never null unless it is reassigned.
 */
using ReelsEngine.BaseGame;
using BRITEVEX.SlotEventDispatcher.EventData;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature
{
    public class JackpotWin
    {
        public double WinAmount;
        public double TotalWinAmount;
        public WaitAction WaitAction = new WaitAction();
    }
    
    public class JackpotWinData : BaseEventData<JackpotWin>
    {
        public JackpotWinData(JackpotWin value) : base(value)
        {
        }
    }
}
