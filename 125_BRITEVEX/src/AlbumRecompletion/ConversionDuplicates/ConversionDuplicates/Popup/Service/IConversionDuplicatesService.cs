/*
 * Asynchronous per-album conversion operations (preview, perform, decline and availability), each
 * taking the album id as an int and returning its own DTO, except decline, which yields only a
 * Monosyne.Unit.
 */
using System.Threading.Tasks;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Popup.Service.Dto;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Popup.Service
{
    internal interface IConversionDuplicatesService
    {
        Task<ConversionPreviewDto> GetConversionPreview(int albumId);
        
        Task<ConversionRewardsDto> PerformConversion(int albumId);
        
        Task<Monosyne.Unit> DeclineConversion(int albumId);
        
        Task<ConversionAvailabilityDto> GetConversionAvailabilityInfo(int albumId);
    }
}
