// The namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.Common.ViewData, which the album view imports; no file holds a type of it.

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.Common.ViewData
{
}
