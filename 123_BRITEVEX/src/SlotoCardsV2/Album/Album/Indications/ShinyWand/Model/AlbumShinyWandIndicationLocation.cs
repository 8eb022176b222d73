/*
 * Where the shiny wand indication appears: in the gallery or in a set.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyWand.Model
{
    public enum AlbumShinyWandIndicationLocation
    {
        Gallery,
        Set
    }
}
