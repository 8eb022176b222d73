/*
 * A view that shows either a default background or one read from a stream.
 */
using System.IO;

namespace BRITEVEX.FeatureOffer.Interfaces {
    public interface IFeatureOfferDynamicAssetsCustomizable {
        void SetDefaultBackground();

        void SetDynamicBackground(Stream backgroundStream);
    }
}
