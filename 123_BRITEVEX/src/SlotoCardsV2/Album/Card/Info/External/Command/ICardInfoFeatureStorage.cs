/*
 * Holds the card info presentation root, which can be read and set.
 */
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Info.External.Command
{
    public interface ICardInfoFeatureStorage
    {
        PresentationRoot Feature { get; set; }
    }
}
