/*
 * Post-processor for SKU "0" that adds the summed amount of all given models to the player balance
 * in one IncreaseBalance call, then completes synchronously.
 */
using BRITEVEX.Contracts.Balance;
using BRITEVEX.SkuHandler.API.Model;
using System.Linq;
using System.Threading.Tasks;

namespace BRITEVEX.SkuHandler.PostProcessor
{
    public class SkuHandlerCoinsPostProcessor : ISkuHandlerPostProcessor
    {
        private readonly IBalanceProvider _balanceProvider;

        public SkuHandlerCoinsPostProcessor(IBalanceProvider balanceProvider)
        {
            _balanceProvider = balanceProvider;
        }

        public string[] SupportedSku => new[] { "0" };

        public Task Process(SkuModel[] models)
        {
            // An empty array sums to 0, and IncreaseBalance is still called with that zero.
            _balanceProvider.Balance.IncreaseBalance(models.Sum(r => r.GetData<API.Model.Data.SkuDataAmountModel>().Amount));

            return Core.Utils.TaskUtils.CompletedTask;
        }
    }
}
