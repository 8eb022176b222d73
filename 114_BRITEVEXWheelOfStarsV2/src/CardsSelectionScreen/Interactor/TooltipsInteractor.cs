/*
 * Provides tooltip data: the archive flag from the context, the highest Special price among the
 * wheels, the largest SkuId-0 reward amount on each of the first three wheels, and whether any
 * cards exist. Prize lookups go through GetCoinsPrizeByModel, which scans one wheel's wedges.
 */
using System.Linq;
using SF.Common.Model;
using BRITEVEX.WheelOfStarsV2.API.Context;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Common.Storage;
using BRITEVEX.WheelOfStarsV2.Common.Utils;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Interactor
{
    internal class TooltipsInteractor : ITooltipsInteractor
    {
        private readonly IWheelStorage _wheelStorage;
        private readonly IGameStateStorage _gameStorage;
        private readonly IWOSContext _context;
        public bool IsArchive => _context.IsArchive;

        public TooltipsInteractor(IWheelStorage wheelStorage, IWOSContext context, IGameStateStorage gameStorage)
        {
            _wheelStorage = wheelStorage;
            _context = context;
            _gameStorage = gameStorage;
        }

        /// <summary>
        /// Throws on an empty wheel list, as LINQ Max does for ints.
        /// </summary>
        public int GetTargetSuperStarsCount() => _wheelStorage.Wheels.Max(model => model.Price.GetAmountByType(PriceType.Special));

        /// <summary>
        /// These three getters each need the wheel list to reach the index they read.
        /// </summary>
        public double GetFirstWheelCoinsPrize() => GetCoinsPrizeByModel(_wheelStorage.Wheels[0]);

        public double GetSecondWheelCoinsPrize() => GetCoinsPrizeByModel(_wheelStorage.Wheels[1]);

        public double GetThirdWheelCoinsPrize() => GetCoinsPrizeByModel(_wheelStorage.Wheels[2]);

        public bool IsHaveAnyCards()
        {
            var cardsState = _gameStorage.GameState.CardsState;
            // A null CardsState counts as having no cards instead of throwing.
            return cardsState != null && cardsState.Cards.Count > 0;
        }

        /// <summary>
        /// Returns the largest SkuData.Amount among each wedge's first SkuId-0 reward, or 0 when
        /// the model is null or no wedge has such a reward; wedges with amounts 100, none and 250
        /// give 250.
        /// </summary>
        private double GetCoinsPrizeByModel(WheelModel model)
        {
            double maxCoinsPrize = 0;
            if (model != null)
            {
                foreach (var wedge in model.Wedges)
                {
                    if (wedge.Rewards != null)
                    {
                        // Only the first matching reward per wedge is compared; any later SkuId-0
                        // rewards in that wedge are ignored.
                        var reward = wedge.Rewards.FirstOrDefault(x => x.SkuId == 0);
                        if (reward != null && reward.SkuData.Amount > maxCoinsPrize)
                        {
                            maxCoinsPrize = reward.SkuData.Amount;
                        }
                    }
                }
            }
            return maxCoinsPrize;
        }
    }
}
