/*
 * Holds one read-write slot for a PresentationRootWithResult<bool>, so callers can store it and
 * read it back.
 */
namespace BRITEVEX.WheelOfStarsV2.Root.Storage
{
    using BRITEVEX.Viper;

    internal interface IWOSFeatureStorage
    {
        PresentationRootWithResult<bool> Feature { get; set; }
    }
}
