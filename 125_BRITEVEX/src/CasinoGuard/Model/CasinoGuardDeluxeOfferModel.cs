/*
 * Holds a deluxe offer's jar count and a private multiplier, which is used only to recover coin
 * amounts from before the multiplier was applied.
 */
namespace BRITEVEX.CasinoGuard.Model
{
    public class CasinoGuardDeluxeOfferModel
    {
        public readonly int Jars;
        private readonly double _multiplier;

        public CasinoGuardDeluxeOfferModel(int jars, double multiplier)
        {
            Jars = jars;
            _multiplier = multiplier;
        }

        /// <summary>
        /// Divides by the multiplier: 300 coins with a multiplier of 3 give 100.
        /// </summary>
        public double GetInitialCoins(double coins)
        {
            return coins / _multiplier;
        }
    }
}
