/*
 * Holds set-completion key info in read-only properties: the ids of completed sets, and the
 * affected albums, each given as an album id and an iteration. The constructor stores both arrays
 * exactly as passed, with no null or empty checks.
 */
namespace BRITEVEX.SlotoCardsV2.SetCompletion.Api.Context
{
    public class AffectedSetCompletionKeyInfo : ISetCompletionParametersKeyInfo
    {
        #region Constructor
        public AffectedSetCompletionKeyInfo(int[] completedSets, AffectedAlbum[] affectedAlbums)
        {
            CompletedSets = completedSets;
            AffectedAlbums = affectedAlbums;
        }

        #endregion

        #region ISetCompletionParametersKeyInfo Members

        /// <summary>
        /// The name is a fixed string, so every instance reports the same name.
        /// </summary>
        public string SetCompletionKeyInfoName => "AffectedSetCompletionKeyInfo";

        #endregion

        #region Public properties

        public int[] CompletedSets { get; }

        public AffectedAlbum[] AffectedAlbums { get; }
        #endregion

        public class AffectedAlbum
        {
            public int AlbumId { get; }
            public int Iteration { get; }

            public AffectedAlbum(int albumId, int iteration)
            {
                AlbumId = albumId;
                Iteration = iteration;
            }
        }
    }
}
