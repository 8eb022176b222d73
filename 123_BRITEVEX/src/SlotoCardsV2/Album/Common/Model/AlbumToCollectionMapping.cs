/*
 * Maps album ids to collection ids through a fixed table of 15 collections, with ids 0 to 14,
 * covering albums 1 to 30. Each album in that range appears in exactly one collection. Lookups
 * scan the table linearly. For example, album 9 gives collection 2, and collection 2 gives albums
 * 8, 9, 10 and 11.
 */
using System.Linq;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Model
{
    public class AlbumToCollectionMapping : IAlbumToCollectionMapping
    {
        private readonly Collection[] _collections;

        private class Collection
        {
            public readonly int Id;
            public readonly int[] Albums;

            public Collection(int id, int[] albums)
            {
                Id = id;
                Albums = albums;
            }
        }

        public AlbumToCollectionMapping()
        {
            _collections = new[]
            {
                new Collection(0, new[] { 1, 2, 3 }),
                new Collection(1, new[] { 4, 5, 6, 7 }),
                new Collection(2, new[] { 8, 9, 10, 11 }),
                new Collection(3, new[] { 12 }),
                new Collection(4, new[] { 13, 14 }),
                new Collection(5, new[] { 15 }),
                new Collection(6, new[] { 16, 17 }),
                new Collection(7, new[] { 18 }),
                new Collection(8, new[] { 19, 20 }),
                new Collection(9, new[] { 21, 22 }),
                new Collection(10, new[] { 23 }),
                new Collection(11, new[] { 24, 25 }),
                new Collection(12, new[] { 26 }),
                new Collection(13, new[] { 27, 28 }),
                new Collection(14, new[] { 29, 30 })
            };

        }

        public int GetCollectionId(int albumId)
        {
            // An album in no collection gives -1.
            return _collections.FirstOrDefault(c => c.Albums.Contains(albumId))?.Id ?? -1;
        }

        public int[] GetAlbumIds(int collectionId)
        {
            // An unknown collection gives an empty array. A known one returns the table's own
            // array, so changes a caller makes to it alter the mapping.
            return _collections.FirstOrDefault(c => c.Id == collectionId)?.Albums ?? new int[0];
        }
    }
}
