/*
 * Describes one album for the gallery: its ID, state flags, cover, rewards, sets, card progress,
 * close timer and restart count, each set through a chained Builder. CardStatusOfAlbum carries
 * collected and total card counts through its own builder, plus an Empty instance whose counts are
 * -1. In both classes every field except AlbumInfo.State is readonly after construction.
 */
using BRITEVEX.SlotoCards.API.Model;

namespace BRITEVEX.SlotoCards.MainGallery.Model
{
    public class AlbumInfo
    {
        public readonly int AlbumId;
        /// <summary>
        /// Not readonly, so the state can change after building. IsAlbumStarted reads the current
        /// value on each call.
        /// </summary>
        public AlbumInfoStates State;
        public readonly string CoverUrl;
        public readonly RewardCollectionModel[] AlbumRewards;
        public readonly SetCollectionModel[] Sets;
        public readonly CardStatusOfAlbum CardStatus; 
        /// <summary>
        /// Stored exactly as passed to WithTimeToClose, with no unit conversion.
        /// </summary>
        public readonly float TimeToClose;
        public readonly int RestartCount;

        private AlbumInfo(Builder builder)
        {
            AlbumId = builder.AlbumId;
            State = builder.State;
            CoverUrl = builder.CoverUrl;
            AlbumRewards = builder.AlbumRewards;
            Sets = builder.Sets;
            CardStatus = builder.CardStatus;
            TimeToClose = builder.TimeToClose;
            RestartCount = builder.RestartCount;
            
        }
        
        /// <summary>
        /// A bit test that is true whenever the Started bit is set, whatever other flags are
        /// present.
        /// </summary>
        public bool IsAlbumStarted => (State & AlbumInfoStates.Started) != 0;
        
        /// <summary>
        /// Values never set stay at their defaults: null for the arrays, URL and card status, and 0
        /// for the numbers.
        /// </summary>
        public class Builder
        {
            public int AlbumId { get; private set; }
            public RewardCollectionModel[] AlbumRewards { get; private set; }
            public SetCollectionModel[] Sets { get; private set; }
            public CardStatusOfAlbum CardStatus { get; private set; }
            public AlbumInfoStates State { get; private set; }
            public string CoverUrl { get; private set; }
            public float TimeToClose { get; private set; }
            public int RestartCount { get; private set; }

            public Builder WithId(int id)
            {
                AlbumId = id;
                return this;
            }

            public Builder WithState(AlbumInfoStates state)
            {
                State = state;
                return this;
            }

            public Builder WithCoverUrl(string url)
            {
                CoverUrl = url;
                return this;
            }

            public Builder WithAlbumRewards(RewardCollectionModel[] albumRewards)
            {
                AlbumRewards = albumRewards;
                return this;
            }

            public Builder WithSets(SetCollectionModel[] sets)
            {
                Sets = sets;
                return this;
            }

            public Builder WithCardStatus(CardStatusOfAlbum cardStatus)
            {
                CardStatus = cardStatus;
                return this;
            }

            public Builder WithTimeToClose(float millisecondsToClose)
            {
                TimeToClose = millisecondsToClose;
                return this;
            }
            
            public Builder WithRestartCount(int restartCount)
            {
                RestartCount = restartCount;
                return this;
            }

            public AlbumInfo Build()
            {
                return new AlbumInfo(this);
            }
        }
    }
    
    public class CardStatusOfAlbum
    {
        /// <summary>
        /// Built directly from a builder with both counts at -1, so Empty never reports as
        /// completed.
        /// </summary>
        public static readonly CardStatusOfAlbum Empty =
            new CardStatusOfAlbum(new Builder().WithCollectedCardCount(-1).WithTotalCardCount(-1));
        
        public readonly int CollectedCardCount;
        public readonly int TotalCardCount;

        /// <summary>
        /// Example: 12 of 12 gives true and 11 of 12 gives false. 0 of 0 and Empty's -1 of -1 give
        /// false because the total must be positive.
        /// </summary>
        public bool IsCompleted => TotalCardCount > 0 && CollectedCardCount == TotalCardCount;

        private CardStatusOfAlbum(Builder builder)
        {
            CollectedCardCount = builder.CollectedCardCount;
            TotalCardCount = builder.TotalCardCount;
        }

        public class Builder
        {
            /// <summary>
            /// Both counts default to 0 when their setter is never called.
            /// </summary>
            public int CollectedCardCount { get; private set; }
            public int TotalCardCount { get; private set; }

            public Builder WithCollectedCardCount(int cardCount)
            {
                CollectedCardCount = cardCount;
                return this;
            }

            public Builder WithTotalCardCount(int cardCount)
            {
                TotalCardCount = cardCount;
                return this;
            }

            public CardStatusOfAlbum Build()
            {
                return new CardStatusOfAlbum(this);
            }
        }
    }
}
