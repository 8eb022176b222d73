/*
 * Holds the fixed values for the bonus round: ids of scene nodes and sounds, the speed of the
 * flying multiplier, and the formatter table that the range format container reads.
 */
using System;
using BRITEVEX.Machines.MiniGames.Common.States;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Model;
using Monosyne.Ext;
using BRITEVEX.Machines.Slots.Games.Common;

namespace BRITEVEX.Machines.Slots.Games.Game381.Bonus
{
	public static class Constants
	{
		#region Constants (12) 

		public const int ScenarioNumber = 0;
		public const int RoundNumber = 0;
		/// <summary>
		/// Used as the speed for the constant-speed move of the multiplier flyer in
		/// RoundActionBuilder.
		/// </summary>
		public const int MultiplierFlySpeed = 1200;
		public const string FlyMultiplierId = "fly_multiplier";
		public const string PinCenterId = "pin_center";
		public const string PlankId = "plank_anim";
		public const string PrizePoolId = "win_anim";
		public const string MultiplierTimerId = "timer_multiplier";
		public const string IntroBigMultiplier = "txt_bigMultiplier";
		public const string SoundPlandId = "sound_plank";
		public const string PopupSoundId = "sounds";
		/// <summary>
		/// A single entry covers the whole double range, so every value formatted through the
		/// container uses SecretAgentRangeFormatter.
		/// </summary>
		public static readonly RangeFormatterInfo[] SecretAgentRangeFormatterInfos =
		{ 
			new RangeFormatterInfo(
					new FormatRangeInfo(Double.MinValue, Double.MaxValue),
					(IValueFormatter)new SecretAgentRangeFormatter()
			)
		};
		#endregion Constants 
	}
}
