/*
 * Client service for the wheel game; every call is keyed by collection id and returns a task of a
 * transfer object.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto.Spin;

namespace BRITEVEX.WheelOfStarsV2.Common.Service
{
    public interface IWosService
    {
        /// <summary>
        /// Only Spin takes a cancellation token; card ids and their amounts come as separate
        /// arrays.
        /// </summary>
        Task<SpinDto> Spin(
            int collectionId,
            int wheelId,
            int[] wheelIds,
            int[] cards,
            int[] cardsAmount,
            bool chosenForMe,
            int chooseForMeOption,
            CancellationToken cancellationToken);

        Task<PreviewDto> GetPreview(int collectionId);
        
        Task<CooldownDto> GetCooldown(int collectionId);

        Task<CollectDto> Collect(int collectionId);

        Task<SpinDto> GetRecoveryState(int collectionId);
    }
}
