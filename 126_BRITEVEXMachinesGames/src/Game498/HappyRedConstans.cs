/*
 * Shared constants for the HappyRed game: a feature-state key, icon indexes gathered into groups,
 * jackpot popup asset paths, a stop-sound name, a correction depth and personal-jackpot key sets
 * looked up by machine id. The class holds only compile-time constants and static read-only
 * fields, with no logic.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;

#pragma warning disable 1591, 1573, 1570

namespace BRITEVEX.Machines.Games.Game498
{
	public static class HappyRedConstans
	{
        public const string ExternalGameCombinationFeatureState = @"EXTERNAL_GAME_COMBINATIONWINAMOUNT";

		public const int RepeatWinProgressiveFeatureId = 0;

		public const int MisterySymbolIconIndex = 21,
						 JackpotGrandIconIndex = 15,
						 WildBaseGameIndex = 2,
						 WildFreeSpeenMode1Index = 18,
						 WildFreeSpeenMode2Index = 19,
						 WildFreeSpeenMode3Index = 20;

		public const int CorrectionDepth = 4;

		public const string JackpotMinorPopupPath = "slot/popups/jackPotWin/jackpot1.object";
		public const string JackpotMajorPopupPath = "slot/popups/jackPotWin/jackpot2.object";
		public const string JackpotGrandPopupPath = "slot/popups/jackPotWin/jackpot3.object";

		public const string JackpotStopSoundName = @"jackpotStopSound";

		/// <summary>
		/// Has two entries, keyed by machine ids 498 and 11498. Reading any other id through the
		/// indexer throws KeyNotFoundException.
		/// </summary>
		public static readonly Dictionary<int, PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId =
			new Dictionary<int, PersonalJackpotKeysDto>
			{
				{
					498,
					new PersonalJackpotKeysDto("happyred", "HappyRed", "happyred_", string.Empty)
				},
				{
					11498,
					new PersonalJackpotKeysDto("happyredSQ", "HappyRedSlotoQuest", "happyredSQ_", string.Empty)
				}
			};

		/// <summary>
		/// Ends with 15, which is JackpotGrandIconIndex. MisteryMinorMajorJackpotIcons below
		/// repeats this set without 12.
		/// </summary>
		public static readonly int[] JackpotIcons =
		{
			12,
			13,
			14,
			15
		};

		public static readonly int[] MisteryMinorMajorJackpotIcons =
		{
			13,
			14,
			15
		};

		/// <summary>
		/// Built from the named wild constants, so editing one of those constants also changes this
		/// array.
		/// </summary>
		public static readonly int[] WildFreeSpinIcons =
		{
			WildBaseGameIndex,
			WildFreeSpeenMode1Index,
			WildFreeSpeenMode2Index,
			WildFreeSpeenMode3Index
		};

		/// <summary>
		/// Leaves out 2, which is WildBaseGameIndex, and 6, the only entry of LotusIcons, so this
		/// group shares neither index with those groups.
		/// </summary>
		public static readonly int[] SimpleIcons =
		{
			0,
			1,
			3,
			4,
			5,
			7,
			8,
			9,
			10,
			11
		};

		public static readonly int[] LotusIcons =
		{
			6
		};
	}
}
