// The program's own model: the main piggy and the pinata piggy together (125/PiggyBank).
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.PiggyBank.API.Model
{
    public class TwoPiggiesModel
    {
        private readonly Dictionary<PiggyType, PiggyBankModel> _models = new Dictionary<PiggyType, PiggyBankModel>();

        public void SetModel(PiggyType type, PiggyBankModel model) => _models[type] = model;

        /// <summary>The piggy of that type; null when the server sent none for it.</summary>
        public PiggyBankModel GetModel(PiggyType type) => _models.TryGetValue(type, out var model) ? model : null;

        /// <summary>The coins a break gives: both piggies' promotion balances.</summary>
        public double TotalCoins => _models.Values.Sum(m => m.PromotionBalance);
    }
}
