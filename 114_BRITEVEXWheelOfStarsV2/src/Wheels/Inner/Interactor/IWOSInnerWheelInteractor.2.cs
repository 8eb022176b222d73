/*
 * Maps a WedgeModel to a reward image string, and caches a reward asset key for a given
 * WedgeModel.
 */
namespace BRITEVEX.WheelOfStarsV2.Wheels.Inner.Interactor
{
    using BRITEVEX.WheelOfStarsV2.Common.Model.Models;

    public interface IWOSInnerWheelInteractor
    {
        string GetRewardImage(WedgeModel wedgeModel);
        void CacheRewardAssetKey(WedgeModel winningWadge);
    }
}
