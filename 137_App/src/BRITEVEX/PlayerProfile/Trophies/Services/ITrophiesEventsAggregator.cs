using Core.Utils;

namespace BRITEVEX.PlayerProfile.Trophies.Services
{
    /// <summary>
    /// The taps of the trophies page's rows that its controller answers: an eligible machine (by id), the trophy
    /// machine's "spin now" and the info button.
    /// </summary>
    public interface ITrophiesEventsAggregator
    {
        AsyncEvent<int> OpenMachine { get; }
        AsyncEvent OpenTrophiesMachine { get; }
        AsyncEvent OpenInfo { get; }
    }
}
