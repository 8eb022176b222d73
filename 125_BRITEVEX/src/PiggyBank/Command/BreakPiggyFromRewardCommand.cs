/*
 * Breaks both piggies for coins granted as a reward rather than bought. It builds a two-piggy
 * model from the two amounts and replays the break popup with a cost of zero in a child view
 * context.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.PiggyBank.API.Command;
using BRITEVEX.PiggyBank.API.Model;
using BRITEVEX.Utils.Logger;
using SF.Common.UI;

namespace BRITEVEX.PiggyBank.Command
{
    public class BreakPiggyFromRewardCommand : IBreakPiggyFromRewardCommand
    {
        #region Fields

        private readonly ICommandFactory _commandFactory;

        #endregion


        public BreakPiggyFromRewardCommand(ICommandFactory commandFactory)
        {
            _commandFactory = commandFactory;
        }

        #region Public Methods

        public async Task Execute(double piggyCoinsAmount, double pinataCoinsAmount, IViewContext viewContext, System.Threading.CancellationToken stopToken)
        {
            Log.Info($"Break piggy from reward requested. Piggy coins amount = {piggyCoinsAmount}, pinata coins amount = {pinataCoinsAmount}");
            var twoPiggiesModel = new TwoPiggiesModel();

            // Both models are always set, even when an amount is zero, and Balance and
            // PromotionBalance carry the same value.
            twoPiggiesModel.SetModel(PiggyType.Main, new PiggyBankModel
            {
                Balance = piggyCoinsAmount,
                PromotionBalance = piggyCoinsAmount
            });
            twoPiggiesModel.SetModel(PiggyType.Pinata, new PiggyBankModel
            {
                Balance = pinataCoinsAmount,
                PromotionBalance = pinataCoinsAmount
            });

            // A cost of 0 is what the replay popup formats as the shown price, and CreateChild
            // gives the popup its own context under the caller's.
            await _commandFactory.Get<ReplayBreakPiggyBankCommand>().Execute(viewContext.CreateChild(), twoPiggiesModel, 0, stopToken);
        }

        #endregion
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("BreakPiggyFromRewardCommand");
    }
}
