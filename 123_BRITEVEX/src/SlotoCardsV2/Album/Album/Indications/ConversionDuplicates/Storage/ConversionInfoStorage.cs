/*
 * Holds the most recently fetched conversion availability, where null means nothing fetched yet or
 * cleared; the interactor uses it as its cache.
 */
using BRITEVEX.AlbumRecompletion.API.ConversionDuplicates;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.ConversionDuplicates.Storage
{
    internal class ConversionInfoStorage : IConversionInfoStorageMutable, IConversionInfoStorage
    {
        public ConversionAvailabilityInfo Info { get; private set; }
        public void SetInfo(ConversionAvailabilityInfo info)
        {
            Info = info;
        }
    }
}
