/*
 * Lightweight album descriptor whose expiry moment is stored as given, unlike AlbumInfo, which
 * computes it from remaining milliseconds.
 */
using System;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Model
{
    public class AlbumInfoSummary
    {
        public AlbumInfoSummary(int id, string name, AlbumInfoState state, DateTime dateTime)
        {
            Id = id;
            Name = name;
            State = state;
            ExpireTime = dateTime;
        }

        public DateTime ExpireTime { get; }

        public int Id { get; }

        public string Name { get; }

        public AlbumInfoState State { get; }
    }
}
