/*
 * Holds one readable and writable PresentationRoot for the wild card feature.
 */
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Command
{
    internal interface IWildCardFeatureStorage
    {
        PresentationRoot Feature { get; set; }
    }
}
