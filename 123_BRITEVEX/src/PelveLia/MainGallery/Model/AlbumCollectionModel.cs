/*
 * Holds an immutable snapshot of an album collection: its ID, tutorial flag, rewards, background
 * and ordered albums, assembled through the nested Builder. A shared Empty instance, made with the
 * parameterless constructor, stands for no collection, and IsEmpty detects it by reference. The
 * index helpers scan Albums by state flags to find an album position.
 */
using System.Linq;
using Core.Utils;
using Linq.Extras;
using BRITEVEX.SlotoCards.API.Model;

namespace BRITEVEX.SlotoCards.MainGallery.Model
{
    public class AlbumCollectionModel
    {
        /// <summary>
        /// Empty keeps the initializer defaults: Id 0, empty arrays and an empty background URL.
        /// </summary>
        public static AlbumCollectionModel Empty = new AlbumCollectionModel();

        public readonly int Id;
        public readonly bool NeedShowTutorial;
        public readonly RewardCollectionModel[] CollectionRewards = Array<RewardCollectionModel>.Empty;
        public readonly AlbumInfo[] Albums = Array<AlbumInfo>.Empty;
        public readonly string BackgroundUrl = string.Empty;

        private AlbumCollectionModel()
        {
        }

        public int LastOpenedAlbumIndex()
        {
            // Example: states [Opened, Started, Opened|Started] give index 2. Returns -1 when no
            // album has the Opened flag.
            var lastOpenedAlbum = Albums.LastOrDefault(a => a.State.HasFlag(AlbumInfoStates.Opened));
            return lastOpenedAlbum == null ? -1 : Albums.IndexOf(lastOpenedAlbum);
        }

        public int LastStartedAlbumIndex()
        {
            var lastOpenedAlbum = Albums.LastOrDefault(a => a.IsAlbumStarted);
            // Returns -1 when no album has the Started bit.
            return lastOpenedAlbum == null ? -1 : Albums.IndexOf(lastOpenedAlbum);
        }

        public int FirstComingSoonAlbumIndex()
        {
            // Scans from the front for the first album with the Upcoming flag. If no album has it,
            // the method returns 0.
            for (int i = 0; i < Albums.Length; i++)
            {
                if (Albums[i].State.HasFlag(AlbumInfoStates.Upcoming))
                {
                    return i;
                }
            }

            return 0;
        }

        /// <summary>
        /// A reference comparison, so a built model with no albums is still not Empty.
        /// </summary>
        public bool IsEmpty => ReferenceEquals(this, Empty);

        /// <summary>
        /// Builder values are copied as they are. Arrays and the URL that were never set arrive as
        /// null and replace the initializer defaults, which therefore hold only for Empty.
        /// </summary>
        private AlbumCollectionModel(Builder builder)
        {
            Id = builder.Id;
            CollectionRewards = builder.CollectionRewards;
            Albums = builder.Albums;
            BackgroundUrl = builder.BackgroundUrl;
            NeedShowTutorial = builder.NeedShowTutorial;
        }

        /// <summary>
        /// Each setter returns the builder so calls chain; none of them validate.
        /// </summary>
        public class Builder
        {
            public int Id { get; private set; }
            public RewardCollectionModel[] CollectionRewards { get; private set; }
            public AlbumInfo[] Albums { get; private set; }
            public string BackgroundUrl { get; private set; }
            public bool NeedShowTutorial { get; private set; }

            public Builder WithId(int id)
            {
                Id = id;
                return this;
            }

            public Builder WithAlbumInfo(AlbumInfo[] albums)
            {
                Albums = albums;
                return this;
            }

            public Builder WithRewards(RewardCollectionModel[] collectionRewards)
            {
                CollectionRewards = collectionRewards;
                return this;
            }

            public Builder WithBackgroundUrl(string backgroundUrl)
            {
                BackgroundUrl = backgroundUrl;
                return this;
            }

            public Builder WithTutorialFlag(bool needShowTutorial)
            {
                NeedShowTutorial = needShowTutorial;
                return this;
            }

            public AlbumCollectionModel Build()
            {
                return new AlbumCollectionModel(this);
            }
        }
    }
}
