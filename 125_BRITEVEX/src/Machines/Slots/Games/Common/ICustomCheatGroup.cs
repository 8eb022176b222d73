using Core.Controllers.Infra.Events;
using SF.Common.Model.Game;

namespace BRITEVEX.Machines.Slots.Games.Common
{
    /// <summary>
    /// Custom cheat group is a grouping of cheats related to a specific feature of the game or a number of them.
    /// In provider parameters, there is a parameter mode (basic / advanced) that manages cheat output correspondingly.
    /// This is changed by the switch from MachinesEventAggregator.
    /// </summary>
    public interface ICustomCheatGroup
    {
        /// <summary>
        /// Get a cheat that has been set.
        /// </summary>
        SpinCheat GetActiveCheat();
        /// <summary>
        /// Returns true when the event was taken by this group; Reset clears the active cheat.
        /// </summary>
        bool HandleEvent(IEvent e);
        void Reset();
    }
}
