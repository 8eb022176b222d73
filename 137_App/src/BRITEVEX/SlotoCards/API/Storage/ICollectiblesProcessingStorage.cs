using SF.Common;
using BRITEVEX.SlotoCards.API.Model;

namespace BRITEVEX.SlotoCards.API.Storage
{
    /// <summary>
    /// The state of the received cards being processed (null until there is one).
    /// </summary>
    public interface ICollectiblesProcessingStorage
    {
        ReactiveProperty<ReceivedCardsState> ProcessingState { get; }
    }
}
