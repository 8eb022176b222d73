/*
 * Keeps the current card-info tree so the next show request can dispose of it.
 */
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Info.External.Command {
    public class CardInfoFeatureStorage : ICardInfoFeatureStorage{
        public PresentationRoot Feature { get; set; }
    }
}
