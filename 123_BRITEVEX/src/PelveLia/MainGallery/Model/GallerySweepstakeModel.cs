/*
 * Wraps the final array of sweepstake items, with a shared Empty instance that is returned when
 * the data is missing.
 */
using Core.Utils;

namespace BRITEVEX.SlotoCards.MainGallery.Model
{
    public class GallerySweepstakeModel
    {
        public static readonly GallerySweepstakeModel Empty = new GallerySweepstakeModel(Array<GallerySweepstakeItemModel>.Empty);

        /// <summary>
        /// Keeps the array passed in; the builder passes it sorted by OrderId.
        /// </summary>
        public readonly GallerySweepstakeItemModel[] Items;

        public GallerySweepstakeModel(GallerySweepstakeItemModel[] itemModels)
        {
            Items = itemModels;
        }
    }
}
