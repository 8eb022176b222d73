/*
 * Tracks duplicate conversion for the current album through availability and valid-iteration
 * flags. An async refresh returns the availability info, and ResetInfo resets the tracked info.
 */
using System.Threading.Tasks;
using BRITEVEX.AlbumRecompletion.API.ConversionDuplicates;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.ConversionDuplicates.Interactor
{
    internal interface IAlbumConversionIndicationInteractor
	{
		int CurrentAlbumId { get; }
		bool ConversionAvailable { get; }
        bool IsValidIteration { get; }
        Task<ConversionAvailabilityInfo> UpdateConversionInfo();
		void ResetInfo();
    }
}
