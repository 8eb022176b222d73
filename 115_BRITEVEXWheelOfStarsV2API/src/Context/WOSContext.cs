/*
 * Immutable implementation of IWOSContext whose values are all set once in the constructor.
 */
using SF.Common.UI;

namespace BRITEVEX.WheelOfStarsV2.API.Context
{
    public class WOSContext : IWOSContext
    {
        /// <summary>
        /// Both flags default to false when omitted, and viewContext is stored without a null
        /// check.
        /// </summary>
        public WOSContext(IViewContext viewContext, int collectionId, bool isRecovery = false, bool isArchive = false)
        {
            ViewContext = viewContext;
            CollectionId = collectionId;
            IsRecovery = isRecovery;
            IsArchive = isArchive;
        }

        public IViewContext ViewContext { get; }

        public int CollectionId { get; }

        public bool IsRecovery { get; }
        
        public bool IsArchive { get; }
    }
}
