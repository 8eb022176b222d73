/*
 * Gives read-only access to the stored conversion availability info.
 */
using BRITEVEX.AlbumRecompletion.API.ConversionDuplicates;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.ConversionDuplicates.Storage
{
	internal interface IConversionInfoStorage
	{
		ConversionAvailabilityInfo Info { get; }
    }
}
