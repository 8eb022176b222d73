/*
 * Holds the list of set tile data for the album and exposes the same List instance it was given.
 */
using System.Collections.Generic;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.Album.View
{
    public class AlbumSetsViewData
    {
        public AlbumSetsViewData(List<AlbumSetViewData> sets)
        {
            Sets = sets;
        }

        public List<AlbumSetViewData> Sets { get; }
    }
}
