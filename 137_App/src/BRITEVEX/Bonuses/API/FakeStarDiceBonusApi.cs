// Written from the program's callers: the star dice bonus played for show (BRITEVEX.Bonuses.API.FakeStarDiceBonusApi,
// "PlayFakeStarDiceBonus"), as 125/MegaBonus's FakeMegaBonusApi plays the mega bonus: the dice are rolled here (a face
// from 1 to 6, multiplying a base of the coins the player has at most 100), and collecting gives nothing, leaving the
// balance as it is.
using System;
using System.Threading.Tasks;
using BRITEVEX.Bonuses.API.Contracts;
using BRITEVEX.Bonuses.API.Models.DiceBonus;
using BRITEVEX.Contracts.Balance;

namespace BRITEVEX.Bonuses.API
{
    public class FakeStarDiceBonusApi : IStarDiceBonusApi
    {
        private const double BaseAmount = 100;
        private readonly IBalanceProvider _balanceProvider;
        private readonly Random _random = new Random();

        public FakeStarDiceBonusApi(IBalanceProvider balanceProvider)
        {
            _balanceProvider = balanceProvider;
        }

        public Task<SpinStarDiceBonusResponse> SpinDiceBonus()
        {
            var face = _random.Next(1, 7);
            return Task.FromResult(new SpinStarDiceBonusResponse
            {
                winIndex = face, winMultiplier = face, jokerMultiplier = 1, baseAmount = BaseAmount, totalAmount = BaseAmount * face
            });
        }

        public Task<CollectStarDiceBonusResponse> CollectDiceBonus() =>
            Task.FromResult(new CollectStarDiceBonusResponse { bonusValue = 0, balance = _balanceProvider.Balance.DisplayBalance });
    }
}
