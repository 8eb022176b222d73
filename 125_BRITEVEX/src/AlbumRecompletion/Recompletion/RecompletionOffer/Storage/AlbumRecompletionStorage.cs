/*
 * Holds a coin reward and a balance as doubles. Both start at zero and can change only through the
 * two setters, because the property setters are private. Readers see the same values through the
 * getters.
 */
namespace BRITEVEX.AlbumRecompletion.Recompletion.RecompletionOffer.Storage
{
    internal class AlbumRecompletionStorage : IAlbumRecompletionStorageMutable, IAlbumRecompletionStorage
    {
        public double CoinsReward { get; private set; }
        public double RealBalance { get; private set; }

        public void SetCoinsReward(double coinsReward)
        {
            CoinsReward = coinsReward;
        }

        public void SetRealBalance(double realBalance)
        {
            RealBalance = realBalance;
        }
    }
}
