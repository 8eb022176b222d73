/*
 * Holds the feature's settable presentation root, which yields a bool result.
 */
using BRITEVEX.Viper;

namespace BRITEVEX.XHunt.Root.Storage
{
internal interface IXHuntFeatureStorage
{
PresentationRootWithResult<bool> Feature { get; set; }
}
}
