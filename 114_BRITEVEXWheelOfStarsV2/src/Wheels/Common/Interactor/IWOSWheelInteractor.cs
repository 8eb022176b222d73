/*
 * Declares the wheel query and spin contract: most members take a WheelTypeEnum and an int array
 * of wheel ids, and Spin is the only asynchronous member, resolving to a SpinResultModel and
 * honouring a CancellationToken.
 */
namespace BRITEVEX.WheelOfStarsV2.Wheels.Common.Interactor
{
    using System.Threading;
    using System.Threading.Tasks;
    using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
    using BRITEVEX.WheelOfStarsV2.Common.Model.Models.Spin;

    internal interface IWOSWheelInteractor
    {
        WheelModel GetWheel(WheelTypeEnum wheelType, int[] parametersWheelIds);
        int GetWheelId(WheelTypeEnum wheelType, int[] parametersWheelIds);

        Task<SpinResultModel> Spin(
            WheelTypeEnum wheelTypeEnum,
            int selectedWheelId,
            int[] wheelIds,
            int[] cards,
            int[] cardsAmount,
            bool chosenForMe,
            int chooseForMeOption,
            CancellationToken cancellationToken);

        bool IsSpinAvailable(WheelTypeEnum wheelType, int[] parametersWheelIds);
        /// <summary>
        /// Takes a single int, not the int array that the other wheel-type lookups take.
        /// </summary>
        OuterWheelType GetSkin(WheelTypeEnum wheelType, int parametersWheelIds);
        
        WheelModel GetInnerWheelPreview();
        WheelModel GePrevWheel(WheelTypeEnum wheelType, int[] parametersWheelIds);
        /// <summary>
        /// Takes two WheelModel instances, prevWheel and nextWheel, and returns one WheelModel.
        /// </summary>
        WheelModel GetDiff(WheelModel prevWheel, WheelModel nextWheel);
        string GetWinningWadgeAsset();
    }
}
