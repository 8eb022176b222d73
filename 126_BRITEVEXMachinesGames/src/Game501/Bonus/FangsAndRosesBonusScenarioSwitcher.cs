/*
 * Reuses Game418's CartelRoyale bonus scenario switcher for Game501. The empty constructor adds
 * nothing to the inherited behaviour.
 */
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.Settings;

namespace BRITEVEX.Machines.Games.Game501.Bonus
{
    internal class FangsAndRosesBonusScenarioSwitcher : Games.Game418.Bonus.CartelRoyaleBonusScenarioSwitcher
    {
        public FangsAndRosesBonusScenarioSwitcher()
        {
        }        
    }
}
