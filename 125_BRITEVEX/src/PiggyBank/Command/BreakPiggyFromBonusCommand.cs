/*
 * Turns a collected user bonus into a piggy-break replay. It picks the small and big piggy reward
 * entries out of the bonus result by fixed SKU ids and wraps each reward amount in a piggy model.
 * The pair of models then goes to the replay break command. The small entry is required: without
 * it the command logs an error and stops. The big entry is optional.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Model;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.PiggyBank.API.Model;
using BRITEVEX.PiggyBank.API.Service;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using XLog;

namespace BRITEVEX.PiggyBank.Command
{
    public class BreakPiggyFromBonusCommand
    {
        /// <summary>
        /// Fixed SKU ids matched against each collected SKU unit. If the result holds duplicates,
        /// the first match of each wins.
        /// </summary>
        private static readonly SkuId SmallPiggySkuId = (SkuId)42L;
        private static readonly SkuId BigPiggySkuId = (SkuId)118L;

        private readonly IPiggyBankService _piggyBankService;
        private readonly ICommandFactory _commandFactory;
        private readonly IBalance _balance;

        private static readonly Logger Log = LogManager.Default.GetLogger("BreakPiggyFromBonusCommand");

        public BreakPiggyFromBonusCommand(IPiggyBankService piggyBankService, ICommandFactory commandFactory, IBalance balance)
        {
            _piggyBankService = piggyBankService;
            _commandFactory = commandFactory;
            _balance = balance;
        }

        public async Task Execute(
            CollectUserBonusResponse collectResult, 
            SF.Common.UI.IViewContext viewContext,
            CancellationToken stopToken)
        {
            // FirstOrDefault yields null when no unit matches, which is what the checks below
            // test.
            var smallPiggy = collectResult.SkuUnitResults.FirstOrDefault(sku => sku.SkuUnit.skuId == SmallPiggySkuId);
            var bigPiggy = collectResult.SkuUnitResults.FirstOrDefault(sku => sku.SkuUnit.skuId == BigPiggySkuId);
            // Only the small piggy decides whether to go on, so a bonus holding only the big SKU
            // still ends here without a replay.
            if (smallPiggy == null)
            {
                Log.Error($"Collected bonus id:{collectResult.BonusId} does not contain piggy sku");
                return;
            }

            var twoModels = new TwoPiggiesModel();

            // The reward result is cast to double and used for both Balance and PromotionBalance.
            // For example, a reward of 500 gives a model with 500 in each.
            var smallModel = (double)smallPiggy.RewardResult.Result;
            twoModels.SetModel(PiggyType.Small, new PiggyBankModel
            {
                Balance = smallModel,
                PromotionBalance = smallModel
            });


            // Without a big entry, only the Small model is set on the pair passed to the replay.
            if (bigPiggy != null)
            {
                var bigModel = (double)bigPiggy.RewardResult.Result;
                twoModels.SetModel(PiggyType.Big, new PiggyBankModel
                {
                    Balance = bigModel,
                    PromotionBalance = bigModel
                });
            }


            // The child view context gets CancellationToken.None here, while stopToken is passed
            // to the replay separately.
            await _commandFactory.Get<ReplayBreakPiggyBankCommand>()
                .Execute(viewContext.CreateChild(CancellationToken.None), twoModels, 0, stopToken);
        }
    }
}
