/*
 * Extends the conversion info storage with SetInfo, which replaces the stored info.
 */
using BRITEVEX.AlbumRecompletion.API.ConversionDuplicates;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.ConversionDuplicates.Storage
{
	internal interface IConversionInfoStorageMutable: IConversionInfoStorage
	{
		void SetInfo(ConversionAvailabilityInfo info);
    }
}
