/*
 * Holds the array of page image URLs; SetUrls writes it and the interactor reads it by index.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Rules.Storage
{
    public class RulesStorage : IRulesStorage, IRulesStorageMutator
    {
        public string[] ImageUrls { get; set; }

        public void SetUrls(string[] urls)
        {
            ImageUrls = urls;
        }
    }
}
