/*
 * Describes a jackpot by id and type and derives which formula components the type uses. The
 * components come from a static table that combines JackpotFormulaComponent flags with |; for
 * example, JackpotMultiplier resolves to TotalBet | Multiplier.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Networking.Model
{
	public class JackpotTypeInfo
	{
		public int Id { get; }

		public JackpotType Type { get; }

		public JackpotFormulaComponent FormulaComponent { get; private set; }

		public JackpotTypeInfo(int id, JackpotType type)
		{
			Id = id;
			Type = type;
			// The dictionary indexer throws KeyNotFoundException for a type that has no entry, so
			// a new JackpotType needs a row in Mapping before it can be constructed.
			FormulaComponent = Mapping[type];
		}

		private static readonly IDictionary<JackpotType, JackpotFormulaComponent> Mapping =
			new Dictionary<JackpotType, JackpotFormulaComponent>
				{
					{ JackpotType.OnlyJackpot, JackpotFormulaComponent.PrizePool },
					{ JackpotType.JackpotWithTotalBet, JackpotFormulaComponent.PrizePool | JackpotFormulaComponent.TotalBet | JackpotFormulaComponent.Multiplier },
					{ JackpotType.JackpotWithAverageTotalBet, JackpotFormulaComponent.PrizePool | JackpotFormulaComponent.Multiplier | JackpotFormulaComponent.AverageTotalBet },
					{ JackpotType.JackpotWithBetAndFreeSpins, JackpotFormulaComponent.Multiplier | JackpotFormulaComponent.FreeSpinCount | JackpotFormulaComponent.Bet },
					{ JackpotType.JackpotMultiplier, JackpotFormulaComponent.TotalBet | JackpotFormulaComponent.Multiplier },
					{ JackpotType.WinLineJackpotMultiplier, JackpotFormulaComponent.Multiplier },
					{ JackpotType.JackpotWithBaseTotalBet, JackpotFormulaComponent.PrizePool | JackpotFormulaComponent.TotalBet | JackpotFormulaComponent.Multiplier },
				};
	}
}
