/*
 * Holds the album and set models for the ask popup, which cannot be changed after construction.
 * The album holds its id, name and sets, and each set holds its id, name and missing card ids. The
 * arrays are stored as passed.
 */
namespace BRITEVEX.SlotoCardsV2.WallTrade.Model {
    public class SlotoCardsWallAskModel {
        /// <summary>
        /// Placeholder with album id 0, an empty name and a zero-length set array, so Sets is not
        /// null on it.
        /// </summary>
        public static readonly SlotoCardsWallAskModel Empty = new SlotoCardsWallAskModel(0, string.Empty, new SlotoCardsWallAskSetModel[0]);
        
        public int AlbumId { get; }
        
        public string AlbumName { get; }
        
        public SlotoCardsWallAskSetModel[] Sets { get; }

        public SlotoCardsWallAskModel(int albumId, string albumName, SlotoCardsWallAskSetModel[] sets) {
            AlbumId = albumId;
            AlbumName = albumName;
            Sets = sets;
        }
    }
    
    public class SlotoCardsWallAskSetModel {
        public int SetId { get; }
        
        public string SetName { get; }
        
        public int[] CardIds { get; }

        public SlotoCardsWallAskSetModel(int setId, string setName, int[] cardIds) {
            SetId = setId;
            SetName = setName;
            CardIds = cardIds;
        }
    }
}
