using BRITEVEX.WheelOfStarsV2.Common.Service.Dto;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto.Request;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto.Spin;
using System.Threading.Tasks;

namespace BRITEVEX.WheelOfStarsV2.Common.Service
{
    public interface IWOSApi
    {
        /// <summary>
        /// Returns the cooldown timer for the game.
        /// </summary>
        Task<CooldownDto> GetCooldown(int collectionId);
        
        /// <summary>
        /// Gets the Preview for the Game.
        /// </summary>
        Task<PreviewDto> GetPreview(int collectionId);

        /// <summary>
        /// Sends a resuest for a Spin result.
        /// </summary>
        Task<SpinDto> Spin(int collectionId,  SpinRequestDto requestDto);

        /// <summary>
        /// Collect awards
        /// </summary>
        Task<CollectDto> Collect(int collectionId);
        
        /// <summary>
        /// Lists games left unfinished, each with a collectionId; the recovery controller opens one
        /// game per entry.
        /// </summary>
        Task<RecoveryDataDto[]> GetGamesToRecover();

        /// <summary>
        /// Returns the spin state for a collection.
        /// </summary>
        Task<SpinDto> GetState(int collectionId);
    }
}
