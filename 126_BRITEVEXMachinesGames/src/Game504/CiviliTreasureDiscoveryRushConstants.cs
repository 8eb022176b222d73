/*
 * Holds the fixed configuration of machine 504: jackpot keys per machine id, reel layout, sound
 * and icon comparison tables, and the icon replacement tables for regular spins and respins.
 * SlotComponents504 copies each of these values into its base components, so a change here reaches
 * the game only through those assignments. Several values are taken as they are from
 * VeniceJackpotConstants or the shared CashSlotConstants, and only the tables defined here are
 * specific to this machine.
 */
namespace BRITEVEX.Machines.Games.Game504
{
	using Slots.Games.Common.Features.ProgressiveMeter;
	using Machines.Slots.Info;
	using Slots.Components.PersonalJackpots;
	using System.Collections.Generic;
	using Slots.Games.Common.IconComparers;
	using global::ReelsEngine;
	using Slots.Components.Infra.ReelsEngine;
	using Slots.Games.Common.CashSlotComponents.ReelsActions;
	using Slots.Games.Common.CashSlotComponents;
	// using Slots.Games.Common.Features.LongIcons; (a namespace the program does not hold; nothing of it is used here)
	// using Slots.Games.Common.Features.BonusGame; (a namespace the program does not hold; nothing of it is used here)
	// using Slots.Games.Common.Features.FastCash; (a namespace the program does not hold; nothing of it is used here)
	// using Slots.Games.Common.Features.JumpingWilds.Dto; (a namespace the program does not hold; nothing of it is used here)
	// using Slots.Games.Common.Features.ExpandableWilds.Dto; (a namespace the program does not hold; nothing of it is used here)
	using Slots.Games.Common.Features.Dto.Icons;
	using Game469;
	using Slots.Games.Common.CashSlotComponents.Features;

	public static class CiviliTreasureDiscoveryRushConstants
	{
		#region Constants

		/// <summary>
		/// The wild id is also written as a literal 2 in RegularSpinTargetIconReplace and
		/// ReSpinSourceIconReplace, so changing it here does not change those entries.
		/// </summary>
		public const int WildIconId = 2;

		/// <summary>
		/// Machine ids 504 and 11504 each get their own key set. The two entries differ in their
		/// first three keys and share the last one.
		/// </summary>
		public static readonly Dictionary<int, PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId = new Dictionary<int, PersonalJackpotKeysDto>
		{
			{504, new PersonalJackpotKeysDto("civiliTreasureDiscoveryRush", "CiviliTreasureDiscoveryRush", "civiliTreasureDiscoveryRush", "vr")},
			{11504, new PersonalJackpotKeysDto("civiliTreasureDiscoveryRushSlotoquest", "CiviliTreasureDiscoveryRushSlotoquest", "civiliTreasureDiscoveryRushsq", "vr")}
		};

		/// <summary>
		/// Three reels and five lines. Icons 59 and 60 are symbols that cover 2 and 3 positions in
		/// a row, with specificReel set to -1 for both.
		/// </summary>
		public static readonly SlotParams SlotParamsDefault = new SlotParams(
			reelsCount: 3,
			linesCount: 5,
			supportedIcons: new List<int> { WildIconId, 59, 60 },
			joinedIcons: null,
			longIcons: null,
			symbols: new List<Symbol>
			{
				new Symbol(
					59,
					iconsInRowCount: 2,
					maxRowsShown: 1,
					specificReel: -1),
				new Symbol(
					60,
					iconsInRowCount: 3,
					maxRowsShown: 1,
					specificReel: -1),
			},
			hasDefaultStateAfterSpin: false,
			expandableWildPositionsEnd: null,
			expandableWildPositionsAnim: null,
			roundBestOut: 0,
			chipSpeedSlow: 1,
			chipSpeedFast: -1,
			enableReducingSpinTime: false,
			isShowinigAllPaylines: false);

		/// <summary>
		/// Keys 3 to 6 map to 4 and keys 7 to 11 map to 8, and these keys are exactly the ids in
		/// HiLowIconIds.
		/// </summary>
		public static readonly KeyValuePair<int, int>[] SoundMapping = {
			new KeyValuePair<int, int>(3, 4),
			new KeyValuePair<int, int>(4, 4),
			new KeyValuePair<int, int>(5, 4),
			new KeyValuePair<int, int>(6, 4),
			new KeyValuePair<int, int>(7, 8),
			new KeyValuePair<int, int>(8, 8),
			new KeyValuePair<int, int>(9, 8),
			new KeyValuePair<int, int>(10, 8),
			new KeyValuePair<int, int>(11, 8)
			};
		/// <summary>
		/// The wild, 59 and 60 each form a group of their own, and all three groups use
		/// CompareIconsYandX, so no two of these icons share a group.
		/// </summary>
		public static readonly GroupsIconComparerInfo[] IconComparerInfos = {
				new GroupsIconComparerInfo(
					new[] { WildIconId },
					SimpleIconComparer.CompareIconsYandX),
				new GroupsIconComparerInfo(
					new[] { 59 },
					SimpleIconComparer.CompareIconsYandX),
				new GroupsIconComparerInfo(
					new[] { 60 },
					SimpleIconComparer.CompareIconsYandX)
			};

		/// <summary>
		/// Reuses the ExpandingWilds table from VeniceJackpotConstants with this machine's wild id,
		/// and passes the final flag as true.
		/// </summary>
		public static readonly CashSlotMultiReelActionDataBuilderContext VeniceJackpotMultiReelActionDataBuilderContext = new CashSlotMultiReelActionDataBuilderContext(
				WildIconId,
				VeniceJackpotConstants.ExpandingWilds,
				true);

		public static readonly int[] HiLowIconIds = {
			3,
			4,
			5,
			6,
			7,
			8,
			9,
			10,
			11
		};

		/// <summary>
		/// Parallel to RegularSpinSourceIconReplace, with 22 entries in each, where entry i here
		/// goes with source group i (index 10 pairs 14 with {25, 36}). Adding or removing an entry
		/// in only one of the two arrays shifts every pair after it.
		/// </summary>
		public static readonly int[] RegularSpinTargetIconReplace = {
			2,
			3,
			4,
			5,
			6,
			7,
			8,
			9,
			10,
			11,
			14,
			15,
			16,
			17,
			18,
			19,
			20,
			21,
			22,
			23,
			60,
			59
		};


		/// <summary>
		/// Groups hold one or two ids. Id 56 appears at indexes 0, 20 and 21, where it pairs with
		/// targets 2, 60 and 59.
		/// </summary>
		public static readonly int[][] RegularSpinSourceIconReplace = {
			new[] { 56 },
			new[] { 47 },
			new[] { 48 },
			new[] { 49 },
			new[] { 50 },
			new[] { 51 },
			new[] { 52 },
			new[] { 53 },
			new[] { 54 },
			new[] { 55 },
			new[] { 25, 36 },
			new[] { 26, 37 },
			new[] { 27, 38 },
			new[] { 28, 39 },
			new[] { 29, 40 },
			new[] { 30, 41 },
			new[] { 31, 42 },
			new[] { 32, 43 },
			new[] { 33, 44 },
			new[] { 34, 45 },
			new[] { 56 },
			new[] { 56 }
		};


		/// <summary>
		/// Pairs by index with ReSpinSourceIconReplace, with 20 entries in each, and the pairs run
		/// opposite to the regular tables: regular index 1 pairs 3 with {47}, while respin index 1
		/// pairs 47 with {3}.
		/// </summary>
		public static readonly int[] ReSpinTargetIconReplace = {
			56,
			47,
			48,
			49,
			50,
			51,
			52,
			53,
			54,
			55,
			25,
			26,
			27,
			28,
			29,
			30,
			31,
			32,
			33,
			34
		};

		/// <summary>
		/// From index 10 on, each group pairs an id from 14 to 23 with one from 36 to 45, and ids
		/// 36 to 45 also appear in the regular source groups.
		/// </summary>
		public static readonly int[][] ReSpinSourceIconReplace = {
			new[] { 2 },
			new[] { 3 },
			new[] { 4 },
			new[] { 5 },
			new[] { 6 },
			new[] { 7 },
			new[] { 8 },
			new[] { 9 },
			new[] { 10 },
			new[] { 11 },
			new[] { 14, 36 },
			new[] { 15, 37 },
			new[] { 16, 38 },
			new[] { 17, 39 },
			new[] { 18, 40 },
			new[] { 19, 41 },
			new[] { 20, 42 },
			new[] { 21, 43 },
			new[] { 22, 44 },
			new[] { 23, 45 }
		};

		/// <summary>
		/// Order matters here: index 0 holds the regular spin targets and index 1 holds the respin
		/// targets.
		/// </summary>
		public static readonly int[][] IconIdsPerEngine = {
			RegularSpinTargetIconReplace,
			ReSpinTargetIconReplace
		};

		/// <summary>
		/// Combines the shared CashSlotConstants indexes, the fast cash and fake icon tables from
		/// VeniceJackpotConstants, and the replacement tables above. The arguments are positional,
		/// so their order must match the CashSlotContext constructor.
		/// </summary>
		public static readonly CashSlotContext VeniceJackpotSlotsContext = new CashSlotContext(
			CashSlotConstants.FastCashIconIndexes,
			VeniceJackpotConstants.FastCashIconRegularIndexes,
			VeniceJackpotConstants.FastCashIconRespinIndexes,
			VeniceJackpotConstants.FastCashIconFakeReelsRespinIndexes,
			VeniceJackpotConstants.FastCashIconFakeReelsRespinIndexes,
			RegularSpinTargetIconReplace,
			RegularSpinSourceIconReplace,
			ReSpinTargetIconReplace,
			ReSpinSourceIconReplace,
			1,
			IconIdsPerEngine,
			VeniceJackpotConstants.FakeIconProbabilities,
			HiLowIconIds,
			CashSlotConstants.DefaultReelsModeIds,
			CashSlotConstants.IndependentReelsModeIds);
		#endregion
	}
}
