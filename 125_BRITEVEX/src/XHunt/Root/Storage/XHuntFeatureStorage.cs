/*
 * Holds the feature's bool-result presentation root in a settable property.
 */
using BRITEVEX.Viper;

namespace BRITEVEX.XHunt.Root.Storage
{
    internal class XHuntFeatureStorage : IXHuntFeatureStorage
    {
        public PresentationRootWithResult<bool> Feature { get; set; }
    }
}
