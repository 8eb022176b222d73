/*
 * Extends the background contract for rolling offers with stream-fed title images and three card
 * icons numbered zero to two.
 */
using System.IO;

namespace BRITEVEX.FeatureOffer.Interfaces {
    public interface IFeatureOfferRollingOfferDynamicAssetsCustomizable : IFeatureOfferDynamicAssetsCustomizable {
        void SetDefaultTitle(Stream stream);
        void SetAllClaimedTitle(Stream stream);
        void SetCardIcon0(Stream stream);
        void SetCardIcon1(Stream stream);
        void SetCardIcon2(Stream stream);
    }
}
