/*
 * Holds one readable and writable PresentationRoot for the cards history feature.
 */
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.History.Command
{
    internal interface ICardsHistoryFeatureStorage
    {
        PresentationRoot Feature { get; set; }
    }
}
