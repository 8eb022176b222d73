/*
 * Empty base type that GallerySweepstakeItemModel derives from.
 */
namespace BRITEVEX.SlotoCards.MainGallery.Model
{
    public class SweepstakeScrollModel
    {
    }
}
