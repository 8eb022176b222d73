/*
 * Read-only contract that bundles a view context, a collection id and two mode flags.
 */
using SF.Common.UI;

namespace BRITEVEX.WheelOfStarsV2.API.Context
{
    public interface IWOSContext
    {
        IViewContext ViewContext { get; }

        int CollectionId { get; }

        bool IsRecovery { get; }
        
        bool IsArchive { get; }
    }
}
