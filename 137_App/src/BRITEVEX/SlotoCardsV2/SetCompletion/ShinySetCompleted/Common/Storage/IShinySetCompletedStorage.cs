using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Storage;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Common.Storage
{
    /// <summary>
    /// Its own contract over the shared storage, so that this kind of completion gets its own registration.
    /// </summary>
    internal interface IShinySetCompletedStorage : ISetCompletedStorage
    {
    }
}
