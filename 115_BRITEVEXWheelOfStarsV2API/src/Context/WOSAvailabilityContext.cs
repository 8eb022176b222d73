/*
 * Immutable implementation of the availability context, holding a collection id fixed at
 * construction.
 */
using BRITEVEX.Shared.Api.Context;

namespace BRITEVEX.WheelOfStarsV2.Api.Context
{
    public class WOSAvailabilityContext : IWOSAvailabilityContext
    {
        public int CollectionId { get; }

        /// <summary>
        /// Any int is accepted; no range check is made here.
        /// </summary>
        public WOSAvailabilityContext(int collectionId)
        {
            CollectionId = collectionId;
        }
    }
}
