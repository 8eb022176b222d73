/*
 * Turns each server response into a BonusDto for the matching phase. The item builders chosen at
 * construction supply the item arrays for restore, click and finish, and the start DTO always
 * carries an empty array. The multiplier always comes from response.multiplayer.
 */
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame;
using BRITEVEX.Machines.MiniGames.Common.ItemInfoBuilder.Contracts;
using BRITEVEX.Machines.MiniGames.Common.States;

namespace BRITEVEX.Machines.Slots.Games.Game381.Bonus.Round
{
	public class RoundDataBuilder : BonusDataBuilderBase
	{
		private readonly IItemInfoBuilder _restoreItemInfoBuilder;
		private readonly IItemInfoBuilder _clickItemInfoBuilder;
        private readonly IItemInfoBuilder _finishItemInfoBuilder;

        public RoundDataBuilder(IItemInfoBuilder restoreItemInfoBuilder, IItemInfoBuilder clickItemInfoBuilder, IItemInfoBuilder finishItemInfoBuilder)
        {
            _restoreItemInfoBuilder = restoreItemInfoBuilder;
            _clickItemInfoBuilder = clickItemInfoBuilder;
            _finishItemInfoBuilder = finishItemInfoBuilder;
        }

        /// <summary>
        /// No items exist yet at start, and the prize pool is taken directly from response.amount.
        /// </summary>
        protected override BonusDtoBase CreateStartDto(BRITEVEX.GameNRE.Model.CommonResponse response, BonusGameState bonusGameState)
		{
            return new BonusDto(bonusGameState, Core.Utils.Array<MiniGames.Common.ItemInfoBuilder.Dtos.ItemInfo>.Empty, response.multiplayer, response.amount);
		}

		protected override BonusDtoBase CreateRestoreDto(BRITEVEX.GameNRE.Model.CommonResponse response, BonusGameState bonusGameState)
		{
			return new BonusDto(bonusGameState, this._restoreItemInfoBuilder.Build(response), response.multiplayer, response.amount);
		}

		protected override BonusDtoBase CreateClickDto(BRITEVEX.GameNRE.Model.CommonResponse response, BonusGameState bonusGameState)
		{
			return new BonusDto(bonusGameState, this._clickItemInfoBuilder.Build(response), response.multiplayer, response.amount);
		}

		protected override BonusDtoBase CreateFinishDto(BRITEVEX.GameNRE.Model.CommonResponse response, BonusGameState bonusGameState)
		{
			// The prize pool is worked back from the total win. For example, totalWin 500 with
			// multiplayer 5 gives a prize pool of 100, which the finish animation then formats.
			return new BonusDto(bonusGameState, this._finishItemInfoBuilder.Build(response), response.multiplayer, response.totalWin / response.multiplayer);
		}
	}
}
