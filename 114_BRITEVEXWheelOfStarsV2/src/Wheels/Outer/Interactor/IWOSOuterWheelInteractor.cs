/*
 * Declares one mapping from a WedgeModel to a reward image string.
 */
namespace BRITEVEX.WheelOfStarsV2.Wheels.Outer.Interactor
{
    using BRITEVEX.WheelOfStarsV2.Common.Model.Models;

    public interface IWOSOuterWheelInteractor
    {
        string GetRewardImage(WedgeModel wedgeModel);
    }
}
