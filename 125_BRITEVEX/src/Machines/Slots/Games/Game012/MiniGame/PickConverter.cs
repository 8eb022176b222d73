namespace BRITEVEX.Machines.Slots.Games.Game012.MiniGame
{
	using System.Linq;

	using BRITEVEX.GameNRE.Model;
	using BRITEVEX.Machines.MiniGames.Infra;

	/// <summary>
	/// The pick converter.
	/// </summary>
	public class PickConverter : ServerConverter<PickDto>
	{
		#region Public Methods and Operators

		/// <summary>
		/// The convert.
		/// </summary>
		/// <param name="response">
		/// The response.
		/// </param>
		/// <returns>
		/// The <see cref="PickDto"/>.
		/// </returns>
		public override PickDto Convert(CommonResponse response)
		{
			return new PickDto
			{
				Icons = response.icons, 
				LevelAmount = (long)response.levelAmount,
				TotalWin = (long)response.amount,
				PickTypes = response.icons.Select(GetPickType).ToArray(),
				Selection = response.userSelection
			};
		}

		/// <summary>The get pick type.</summary>
		/// <param name="amount">The amount.</param>
		/// <returns>The <see cref="PickDto.PickType"/>.</returns>
		public static PickDto.PickType GetPickType(long amount)
		{
			// -1 marks a big win and 0 a lose; every other value, negatives included, counts as a
			// win.
			switch (amount)
			{
				case -1:
					return PickDto.PickType.BigWin;
				case 0:
					return PickDto.PickType.Lose;
				default:
					return PickDto.PickType.Win;
			}
		}
		#endregion
	}
}
