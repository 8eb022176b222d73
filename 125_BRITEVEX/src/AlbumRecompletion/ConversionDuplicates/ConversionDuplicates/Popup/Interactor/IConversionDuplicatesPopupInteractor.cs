using System.Threading.Tasks;
using JetBrains.Annotations;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Popup.Model;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Popup.Interactor
{
    /// <summary>
    /// Business side of the conversion popup, working per album.
    /// </summary>
    internal interface IConversionDuplicatesPopupInteractor
    {
        /// <summary>
        /// Check if Conversion Popup is available for Current User
        /// </summary>
        Task<bool> GetAvailability(int albumId);

        /// <summary>
        /// Returns prize for Conversions.
        /// Model is returned with both prize and url. Url should be transfer to presenter directly
        /// and assigned only after assets are loaded.
        /// </summary>
        Task<ConversionDuplicatesInfo> GetConversionPreviewInfo(int albumId);

        /// <summary>
        /// Starts the conversion process. 
        /// Returns total converted coins
        /// </summary>
        Task<double> ConvertDuplicates(int albumId);
        
        /// <summary>
        /// Notify server that users run away from the offer.
        /// </summary>
        Task<Monosyne.Unit> DeclineConversion(int albumId);

        /// <summary>
        /// Returns Content Url
        /// </summary>
        Task<string> GetContentUrl(int albumId);

        /// <summary>
        /// Returns user Real Balance
        /// </summary>
        [UsedImplicitly]
        double RealBalance { get; }
    }
}
