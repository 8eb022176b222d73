/*
 * Holds the bundle models given as an album's external reward, keeping the passed array.
 */
using BRITEVEX.Bundles.API.Model;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Model
{
    public class AlbumExternalReward
    {
        public AlbumExternalReward(BundleModel[] bundles)
        {
            Bundles = bundles;
        }

        public BundleModel[] Bundles { get; }
    }
}
