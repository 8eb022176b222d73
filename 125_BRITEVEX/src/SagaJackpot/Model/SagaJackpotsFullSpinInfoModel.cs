/*
 * Holds the spin info of every bet package. Empty wraps a zero-length array, so iterating it
 * yields nothing instead of failing on null.
 */
namespace BRITEVEX.SagaJackpot.Model
{
    public class SagaJackpotsFullSpinInfoModel
    {
        public static readonly SagaJackpotsFullSpinInfoModel Empty = new SagaJackpotsFullSpinInfoModel(new SagaJackpotSpinInfoModel[0]);

        public readonly SagaJackpotSpinInfoModel[] PackagesForBet;

        public SagaJackpotsFullSpinInfoModel(SagaJackpotSpinInfoModel[] packagesForBet)
        {
            PackagesForBet = packagesForBet;
        }
    }
}
