/*
 * Rebuilds a saved mini-game from a server restore response. Each recorded user choice is paired
 * with the icon values of the same level and becomes a PickDto. The room number and card indexes
 * come from additionalValues. The card indexes are parsed from the digits after "rand_frame" in
 * ADDITIONAL_ITEMS; if none are found, it logs and throws FormatException.
 */
namespace BRITEVEX.Machines.Slots.Games.Game012.MiniGame
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text.RegularExpressions;

	using BRITEVEX.GameNRE.Model;
	using BRITEVEX.Machines.MiniGames.Infra;

	using XLog;

	/// <summary>
	/// The restore converter.
	/// </summary>
	public class RestoreConverter : ServerConverter<RestoreDto>
	{
		#region Static Fields

		/// <summary>
		/// The log.
		/// </summary>
		private static readonly Logger Log = LogManager.Default.GetLogger(typeof(RestoreConverter).Name);

		/// <summary>
		/// The match pattern.
		/// </summary>
		private static readonly Regex MatchPattern = new Regex(".*rand_frame\\D*([\\d,]*).*");
		#endregion

		#region Public Methods and Operators

		/// <summary>
		/// The convert.
		/// </summary>
		/// <param name="response">
		/// The response.
		/// </param>
		/// <returns>
		/// The <see cref="RestoreDto"/>.
		/// </returns>
		public override RestoreDto Convert(CommonResponse response)
		{
			// Stays empty when userChoices is null, so History is then an empty array.
			var picks = new System.Collections.Generic.List<PickDto>();
			if (response.userChoices != null)
			{
				for (int index = 0; index < response.userChoices.Length; index++)
				{
					var selection = response.userChoices[index];
					// Pairs choice and level by index, so savedDataByLevels needs at least as many
					// entries as userChoices.
					var icons = response.savedDataByLevels[index];
					long pickAmount = icons[selection];
					var pickType = PickConverter.GetPickType(pickAmount);
					// LevelAmount is the picked value for a Win; otherwise it is the sum of
					// positive icons, e.g. icons {50,0,-1,20} with the -1 picked give 70.
					picks.Add(
						new PickDto
						{
							Icons = icons,
							Selection = selection,
							TotalWin = (long)response.amount,
							LevelAmount = pickType == PickDto.PickType.Win ? pickAmount : icons.Where(o => o > 0).Sum(),
							PickTypes = icons.Select(PickConverter.GetPickType).ToArray(),
						});
				}
			}

			// additionalValues must be a Dictionary<string, object> holding both keys, or the cast
			// or lookup throws.
			return new RestoreDto
			{
				BonusRoom = System.Convert.ToInt32(((Dictionary<string, object>)response.additionalValues)["NUMBER_OF_ROOM"]),
				
				CardIndexes = GetRandFrame(System.Convert.ToString(((Dictionary<string, object>)response.additionalValues)["ADDITIONAL_ITEMS"])),
				
				TotalWin = (long)response.amount,
				History = picks.ToArray(),
			};
		}
		#endregion

		#region Methods
		/// <summary>
		/// The get rand frame.
		/// </summary>
		/// <param name="info">
		/// The info.
		/// </param>
		/// <returns>
		/// The <see cref="int[]"/>.
		/// </returns>
		/// <exception cref="FormatException">
		/// If data not correct.
		/// </exception>
		private int[] GetRandFrame(string info)
		{
			// Group 1 takes the digits and commas after "rand_frame" and any non-digits, e.g.
			// "rand_frame=3,1,2;" yields "3,1,2".
			var match = MatchPattern.Match(info);
			string dataStr = match.Groups[1].Value;

			// Empty when there is no match or no digits follow.
			if (dataStr != string.Empty)
			{
				Log.Info($"Restore bonus selected data - Try parsed data -> {dataStr}");

				// int.Parse still throws on an empty segment, such as from a trailing comma in
				// "3,1,".
				return dataStr.Split(',').Select(int.Parse).ToArray();
			}
			Log.Error($"Invalid restore bonus data - Try parsed data -> {info}");
			throw new FormatException("Input string was not in a correct format");
		}
		#endregion
	}
}
