/*
 * Finds wedge reward images and records the winning wedge's image for later use.
 */
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;

namespace BRITEVEX.WheelOfStarsV2.Wheels.Inner.Interactor
{
    internal interface IWOSInnerWheelInteractor
    {
        string GetRewardImage(WedgeModel wedgeModel);
        void CacheRewardAssetKey(WedgeModel winningWadge);
    }
}
