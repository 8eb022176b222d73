/*
 * Stores rule image URLs as a string array, read through IRulesStorage and replaced through
 * IRulesStorageMutator.SetUrls.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Rules.Storage
{
    public interface IRulesStorage
    {
        string[] ImageUrls { get; }   
    }

    public interface IRulesStorageMutator : IRulesStorage
    {
        void SetUrls(string[] urls);
    }
}
