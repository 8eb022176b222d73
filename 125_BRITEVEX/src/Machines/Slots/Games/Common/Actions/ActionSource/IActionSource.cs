using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Games.Common.Actions.ActionSource
{
    /// <summary>
    /// Represents an entity that can produce sequential action intervals with time data.
    /// </summary>
    public interface IActionSource
    {
        /// <summary>
        /// Indicates whether more intervals are available.
        /// Changing the method should also change the constant in <see cref="MachinesConstants"/>.
        /// </summary>
        /// <returns><c>true</c> if there are more intervals to retrieve; otherwise, <c>false</c>.</returns>
        bool HasNext();

        /// <summary>
        /// Retrieves the next available interval action.
        /// </summary>
        /// <returns>An Time bound data interval action.</returns>
        AbstractIntervalAction GetNext();

        /// <summary>
        /// Retrieves the current time offset for the intervals.
        /// Changing the method should also change the constant in <see cref="MachinesConstants"/>.
        /// </summary>
        /// <returns>The current time offset in seconds.</returns>
        float GetCurrentTimeOffset();

        /// <summary>
        /// Retrieves the duration of the intervals.
        /// Changing the method should also change the constant in <see cref="MachinesConstants"/>.
        /// </summary>
        /// <returns>The total duration of intervals in seconds.</returns>
        float GetDuration();
    }
}
