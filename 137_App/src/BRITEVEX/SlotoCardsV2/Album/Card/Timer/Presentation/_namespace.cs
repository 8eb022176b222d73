// The namespace of the card timer presentation, which the card info view imports.
namespace BRITEVEX.SlotoCardsV2.Album.Card.Timer.Presentation
{
}
