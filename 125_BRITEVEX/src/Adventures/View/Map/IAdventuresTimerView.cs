/*
 * Single-method view that receives the remaining time to display as a TimeSpan.
 */
using System;

namespace BRITEVEX.Adventures.View.Map
{
    public interface IAdventuresTimerView
    {
        void UpdateTimer(TimeSpan seconds);
    }
}
