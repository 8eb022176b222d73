/*
 * Holds one settable presentation root whose result is a bool.
 */
using BRITEVEX.Viper;

namespace BRITEVEX.WheelOfStarsV2.Root.Storage
{
    internal class WOSFeatureStorage : IWOSFeatureStorage
    {
        public PresentationRootWithResult<bool> Feature { get; set; }
    }
}
