/*
 * Read-only contract that exposes only the collection id for availability queries.
 */
using BRITEVEX.Shared.Api.Context;

namespace BRITEVEX.WheelOfStarsV2.Api.Context
{
    public interface IWOSAvailabilityContext
    {
        int CollectionId { get; }
    }
}
