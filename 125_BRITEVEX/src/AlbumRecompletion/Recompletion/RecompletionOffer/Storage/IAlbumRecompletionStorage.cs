/*
 * Splits recompletion storage into a read-only interface, which exposes the coins reward and real
 * balance, and a mutable one that adds a setter for each.
 */
namespace BRITEVEX.AlbumRecompletion.Recompletion.RecompletionOffer.Storage
{
    internal interface IAlbumRecompletionStorage
    {
        double CoinsReward { get; }
        
        /// <summary>
        /// For QA only!
        /// </summary>
        double RealBalance { get; }
    }

    internal interface IAlbumRecompletionStorageMutable : IAlbumRecompletionStorage
    {
        void SetCoinsReward(double coinsReward);

        /// <summary>
        /// For QA only!
        /// </summary>
        void SetRealBalance(double realBalance);
    }
}
