/*
 * Response of the double-or-nothing multiply-win screen.
 */
namespace BRITEVEX.Machines.Networking.Model
{
	public class MultiplyWinResponse
	{
		public const int DONMultiplier = 2;
		public int[] CardsArray;
		public double Balance;
		public int GameType;
		public bool Restored;

		/// <summary>Заход в меню</summary>
		public bool Start;

		/// <summary>Выход из меню</summary>
		public bool Collect;

		/// <summary>
		/// The only multiplier is DONMultiplier, which is 2.
		/// </summary>
		public int[] Multipliers = { DONMultiplier };
	}
}
