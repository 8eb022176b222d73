/*
 * Builds the fixed setup of one slot game once, in the constructor: scatter and wild icon ids,
 * reel and field sizes, icon remapping and replacement tables, fast cash and jackpot icon sets,
 * reel mode id tables, and many scene, animation and sound ids. Every member except
 * DefaultReelsModeIds is a get-only property, so its value cannot change after construction.
 * Several assignments read earlier ones, so their order matters: RespinsModeKey feeds the mode
 * keys, the icon arrays feed CashSlotContext, the two mode tables feed ReelsModeIdSelector, and
 * ShowSuperMultiCoinGrab feeds the welcome popup states. IconMapping pairs higher ids with lower
 * ones, e.g. 27 and 47 with 14, and 147 with 114.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Games.Game520.Slot;
using BRITEVEX.Machines.Games.Game520.Slot.Icons;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Slots.Components.Custom.FreespinsResult;
using BRITEVEX.Machines.Slots.Components.Custom.PopupPriceResult;
using BRITEVEX.Machines.Slots.Components.Custom.PopupPriceResult.Resources;
using BRITEVEX.Machines.Slots.Components.Custom.ReelMachine.Results;
using BRITEVEX.Machines.Slots.Components.Custom.ResizeGameFieldResult;
using BRITEVEX.Machines.Slots.Components.FreeSpinsGiftResult;
using BRITEVEX.Machines.Slots.Components.Infra.API;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Components.Version;
using BRITEVEX.Machines.Slots.Components.WinLineResult;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelsModeSelector;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;

namespace BRITEVEX.Machines.Games.Game520
{
	/// <summary>
	/// Implements ISlotComponents520Configuration with auto-properties assigned in the constructor,
	/// so each new instance builds its own arrays and dictionaries.
	/// </summary>
	public class SlotComponents520Configuration : ISlotComponents520Configuration
	{
		/// <summary>
		/// Assignment order carries weight here. ExpandingWilds, SlotParams, IconSoundMapping and
		/// IconComparerInfos read the icon ids set first, IndependentReelsModeIds formats its keys
		/// with RespinsModeKey, and CashSlotContext and IconIdsPerEngine take arrays built before
		/// them. Moving any of these reads above its source would pass 0 or null instead.
		/// </summary>
		public SlotComponents520Configuration()
		{
		    // string.Format fills the placeholder, so 12 gives "respin_12".
		    // IndependentReelsModeIds builds its keys this way, so this must be set before that
		    // table.
		    RespinsModeKey = "respin_{0}";
		    WelcomeCoinGrabPopupPath = "slot/popups/coinGrabStart/scene.object";
		    CoinGlowResourcePath = "slot/coinGlow/scene.object";
		    CoinGlowFeatureId = "CoinGlowFeature";
		    CoinGlowAnimationKey = "coin_glow";
		    StartSetId = "Start Set ReelIndex{0}";

		    // Base scatter and wild ids, then 61 and 60 as two more wild variants that SlotParams
		    // lists in its wild set.
		    ScatterIconIndex = 2;
			WildIconIndex = 3;
			WildIconBgExpandedIndex = 61;
			WildIconFsExpandedIndex = 60;

		    ExpandingWilds = new[]
		    {
		        WildIconBgExpandedIndex, WildIconFsExpandedIndex
		    };

			// These become the first two SlotParams arguments. FieldSize below is Size(5, 3), the
			// same two numbers in the opposite order.
			const int reelsCount = 3;
            const int iconsCount = 5;

		    // Icon 13 counts as a scatter beside ScatterIconIndex 2. It also gets its own comparer
		    // group and a sound mapping to 2, and it shares the respin replacement row {2, 13}.
		    IEnumerable<int> scatters = new[]
		    {
		        ScatterIconIndex, 13
		    };

            // The wild set holds both expanded wild ids, so SlotParams receives 60 and 61 as wilds
            // exactly like index 3.
            this.SlotParams = new SlotParams(
                reelsCount,
                iconsCount,
                new[]
                {
                    WildIconIndex,
                    WildIconBgExpandedIndex,
                    WildIconFsExpandedIndex
                },
                scatters,
                null, // long icons
                null, // symbols
                false, // AnimRandomStop
                null, // Affected by glue icons
                null, // Expanding scatters
                0, // MaskIconIndex
                1, // bonus reels without lines
                -1, // want max symbols count
                false, // multiple combinations
                false // portrait field
            );

			// Takes the same positional arguments as SlotParams, except that the wild and scatter
			// sets are null.
			this.IndependentSlotParams = new SlotParams(3, 5, null, null, null, null, false, null, null, 0, 1, -1, false, false);

		    // This is an array of pairs rather than a dictionary, so a key may repeat:
		    // ScatterIconIndex appears with 2 and 13, and WildIconIndex with 3, 60 and 61. Simple
		    // icons fold onto two values, 4 to 7 onto 4 and 8 to 12 onto 9, and the last pair
		    // sends 13 back to 2.
		    IconSoundMapping = new[]
		    {
		        // Scatter mapping
		        new KeyValuePair<int, int>(ScatterIconIndex, ScatterIconIndex),
		        new KeyValuePair<int, int>(ScatterIconIndex, 13),
		        // Wild mapping
		        new KeyValuePair<int, int>(WildIconIndex, WildIconIndex),
		        new KeyValuePair<int, int>(WildIconIndex, WildIconFsExpandedIndex),
		        new KeyValuePair<int, int>(WildIconIndex, WildIconBgExpandedIndex),
                // Simple icons mapping
                new KeyValuePair<int, int>(4, 4),
                new KeyValuePair<int, int>(5, 4),
                new KeyValuePair<int, int>(6, 4),
                new KeyValuePair<int, int>(7, 4),
                new KeyValuePair<int, int>(8, 9),
                new KeyValuePair<int, int>(9, 9),
                new KeyValuePair<int, int>(10, 9),
                new KeyValuePair<int, int>(11, 9),
                new KeyValuePair<int, int>(12, 9),
                new KeyValuePair<int, int>(13, 2),
		    };

            // Icon mapping
            this.IconMapping = new[]
            {
                // Hi - Low, first line
                new KeyValuePair<int, int>(27, 14),
                new KeyValuePair<int, int>(28, 15),
                new KeyValuePair<int, int>(29, 16),
                new KeyValuePair<int, int>(30, 17),
                new KeyValuePair<int, int>(31, 18),
                new KeyValuePair<int, int>(32, 19),
                new KeyValuePair<int, int>(33, 20),
                new KeyValuePair<int, int>(34, 21),
                new KeyValuePair<int, int>(35, 22),
                new KeyValuePair<int, int>(36, 23),
                new KeyValuePair<int, int>(37, 24),
                new KeyValuePair<int, int>(38, 25),
                // Hi - Low, second line
                new KeyValuePair<int, int>(47, 14),
                new KeyValuePair<int, int>(48, 15),
                new KeyValuePair<int, int>(49, 16),
                new KeyValuePair<int, int>(50, 17),
                new KeyValuePair<int, int>(51, 18),
                new KeyValuePair<int, int>(52, 19),
                new KeyValuePair<int, int>(53, 20),
                new KeyValuePair<int, int>(54, 21),
                new KeyValuePair<int, int>(55, 22),
                new KeyValuePair<int, int>(56, 23),
                new KeyValuePair<int, int>(57, 24),
                new KeyValuePair<int, int>(58, 25),
                //3x,15x,30x,50x -  HI and Low
                    //first line
                new KeyValuePair<int, int>(147, 114),
                new KeyValuePair<int, int>(148, 115),
                new KeyValuePair<int, int>(149, 116),
                new KeyValuePair<int, int>(150, 117),
                new KeyValuePair<int, int>(151, 118),
                new KeyValuePair<int, int>(152, 119),
                new KeyValuePair<int, int>(153, 120),
                new KeyValuePair<int, int>(154, 121),
                new KeyValuePair<int, int>(155, 122),
                new KeyValuePair<int, int>(156, 123),
                new KeyValuePair<int, int>(157, 124),
                new KeyValuePair<int, int>(158, 125),
                    // second line
                new KeyValuePair<int, int>(127, 114),
                new KeyValuePair<int, int>(128, 115),
                new KeyValuePair<int, int>(129, 116),
                new KeyValuePair<int, int>(130, 117),
                new KeyValuePair<int, int>(131, 118),
                new KeyValuePair<int, int>(132, 119),
                new KeyValuePair<int, int>(133, 120),
                new KeyValuePair<int, int>(134, 121),
                new KeyValuePair<int, int>(135, 122),
                new KeyValuePair<int, int>(136, 123),
                new KeyValuePair<int, int>(137, 124),
                new KeyValuePair<int, int>(138, 125),
                //Klever buildings
                new KeyValuePair<int, int>(76, 67),
                new KeyValuePair<int, int>(77, 73)
            }.ToArray();
            // Each group holds a single id and uses the same YandX comparer. Icon 13 is a separate
            // group from 2 even though both are scatters, and each expanded wild is separate from
            // 3.
            this.IconComparerInfos = new[]
			{
				new GroupsIconComparerInfo(new[] { ScatterIconIndex }, SimpleIconComparer.CompareIconsYandX),
				new GroupsIconComparerInfo(new[] { 13 }, SimpleIconComparer.CompareIconsYandX),
				new GroupsIconComparerInfo(new[] { WildIconIndex }, SimpleIconComparer.CompareIconsYandX),
                new GroupsIconComparerInfo(new[] { WildIconBgExpandedIndex }, SimpleIconComparer.CompareIconsYandX),
                new GroupsIconComparerInfo(new[] { WildIconFsExpandedIndex }, SimpleIconComparer.CompareIconsYandX)
			}.ToArray();

            // Width 5, height 3, matching the rectangle that the single reel mapping below covers.
            this.FieldSize = new Monosyne.Size(5, 3);

            // The only entry is a rectangle at 0,0 sized 5 by 3, so it spans the whole FieldSize.
            // It is also the only WinLinesMapping built here.
            this.ReelMapping = new[]
            {
                new MultiEngineReelMapping(
                    new Monosyne.Rectangle(0, 0, 5, 3),
                    this.FieldSize,
                    new WinLinesMapping(1, 50)
                ),
            }.ToArray();

            // Has ten entries, as many as RegularSpinSourceIconReplace has rows, and both go to
            // CashSlotContext side by side. Target 9 appears twice, at positions 5 and 9.
            this.RegularSpinTargetIconReplace = new[]
            {
                4,
                5,
                6,
                7,
                8,
                9,
                10,
                11,
                12,
                9
            };

            // Row 0, {67, 38, 138}, stands beside target 4, and row 9, {77}, stands beside the
            // second 9. Every id from 67 to 77, from 27 to 38 and from 127 to 138 appears in
            // exactly one row.
            this.RegularSpinSourceIconReplace = new int[][]
            {
                new[] {67, 38, 138},
                new[] {68, 28, 128},
                new[] {69, 29, 129, 76},
                new[] {70, 30, 37, 130, 137 },
                new[] {71, 31, 131},
                new[] {72, 32, 27, 132, 127},
                new[] {73, 33, 133},
                new[] {74, 34, 36, 134, 136 },
                new[] {75, 35, 135},
                new[] { 77 }
            };


            // Twelve entries beside the twelve rows of ReSpinSourceIconReplace, with 77 appearing
            // twice. The direction runs opposite to the regular-spin tables: regular row 0 holds
            // 67 beside target 4, while row 0 here holds 4 beside target 67.
            this.ReSpinTargetIconReplace = new[]
            {
                67,
                68,
                69,
                70,
                71,
                72,
                73,
                74,
                75,
                76,
                77,
                77
            };

            // Rows 0 to 8 hold the single icons 4 to 12 and row 9 holds wild 3. Both scatters, {2,
            // 13}, stand beside 76, and both expanded wilds, {60, 61}, stand beside the second 77.
            this.ReSpinSourceIconReplace = new int[][]
            {
                new[] { 4 },
                new[] { 5 },
                new[] { 6 },
                new[] { 7 },
                new[] { 8 },
                new[] { 9 },
                new[] { 10 },
                new[] { 11 },
                new[] { 12 },
                new[] { 3 },
                new[] { 2, 13 },
                new[] { 60, 61 }
            };


            this.FakeIconId = 1;
            // Holds the same nine values as RandomIconReplaceTargetIds and as
            // ReSpinSourceIconReplace rows 0 to 8, but in a separate array.
            this.HiLowIconIds = new int[]
            {
                4,
                5,
                6,
                7,
                8,
                9,
                10,
                11,
                12
            };

            // Base fast cash ids 14 to 25 and 114 to 125. FastCashIconFakeReelsRespinIndexes
            // repeats this list as its own array.
            this.FastCashIconRegularIndexes = new[]
            {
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
                24,
                25,
                //3x,15x, 30x,50x - HI and Low
                114,
                115,
                116,
                117,
                118,
                119,
                120,
                121,
                122,
                123,
                124,
                125
            };

            // Through IconMapping, each of these ids maps to the id 13 lower in the regular list,
            // e.g. 27 to 14 and 138 to 125.
            this.FastCashIconRespinIndexes = new[]
            {
                27,
                28,
                29,
                30,
                31,
                32,
                33,
                34,
                35,
                36,
                37,
                38,
                127,
                128,
                129,
                130,
                131,
                132,
                133,
                134,
                135,
                136,
                137,
                138
            };

            // Holds the same 24 ids as FastCashIconRegularIndexes, in a separate array.
            this.FastCashIconFakeReelsRespinIndexes = new[]
            {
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
                24,
                25,
                //3x,15x, 30x,50x - HI and Low
                114,
                115,
                116,
                117,
                118,
                119,
                120,
                121,
                122,
                123,
                124,
                125
            };

            // Drops 23 to 25 and 123 to 125 from the regular list, leaving 18 ids. The dropped ids
            // are exactly the regular-side ids that IconIndexFastCashJackpots maps to jackpot
            // levels.
            this.FastCashIconFakeReelsChangeTextIndexes = new[]
            {
                14,
                15,
                16,
                17,
                18,
                19,
                20,
                21,
                22,
                //3x, 15x - HI and Low
                114,
                115,
                116,
                117,
                118,
                119,
                120,
                121,
                122,
            };

            // Union of the regular and respin fast cash lists, 48 ids in all: 14–25, 27–38,
            // 114–125 and 127–138. Neither 26 nor 126 is included.
            this.FastCashIconIndexes = new[]
            {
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
                24,
                25,
                27,
                28,
                29,
                30,
                31,
                32,
                33,
                34,
                35,
                36,
                37,
                38,
                //3x,15x, 30x,50x - HI and Low
                114,
                115,
                116,
                117,
                118,
                119,
                120,
                121,
                122,
                123,
                124,
                125,  
                127,
                128,
                129,
                130,
                131,
                132,
                133,
                134,
                135,
                136,
                137,
                138
            };

            // Twenty-four values rising to 100, the same count as FastCashIconRegularIndexes. The
            // widest step is from 43.88 to 69.29, a gap of 25.41.
            this.FakeIconProbabilities = new double[] {
				1.4,
				6.7,  // -
				8.5,
				10.1, // -
				18.3,
				21.4, // -
				27.5,
				29.8, // -
				30.1,
				32.2, // -
				35.8,
				40.24, // -
				43.88,
				69.29, // -
				73.2,
				81.98, // -
				89.59,
				94.67, // -
				97.21,
				98.48, // -
				99.24,
				99.75, // -
				99.90,
				100
			};

		    // Five entries, matching ReelEngineCount. Entry 0 is the regular-spin target array,
		    // and entries 1 to 4 are the same ReSpinTargetIconReplace reference, so a change to
		    // that array shows in all four.
		    this.IconIdsPerEngine = new[]
		    {
		        this.RegularSpinTargetIconReplace,
                this.ReSpinTargetIconReplace,
                this.ReSpinTargetIconReplace,
                this.ReSpinTargetIconReplace,
                this.ReSpinTargetIconReplace
            };

            // These ids are a subset of IconMapping keys (36–38 and 136–138). The mapping converts
            // them before display.
            this.JackpotIconIds = new[] {
                36,
                37,
                38,
                136, // jackpots 3x,15x,30x,50x - HI & Low 
                137, // jackpots 3x,15x,30x,50x - HI & Low 
                138 // jackpots 3x,15x,30x,50x - HI & Low 
            };

		    // Covers all 48 FastCashIconIndexes, plus 47 to 58 and 147 to 158. Those extra ids are
		    // the IconMapping keys that map to 14 to 25 and to 114 to 125, e.g. 47 to 14 and 158
		    // to 125.
		    this.FastCashGlowIconIndexes = new[]
		    {
		        // Fast cash icons
		        14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38,
                // Klever icons
                47, 48, 49, 50, 51, 52, 53, 54, 55, 56, 57, 58,
                // Hi Lo icons
                114, 115, 116, 117, 118, 119, 120, 121, 122, 123, 124, 125, 127, 128, 129, 130, 131, 132, 133, 134, 135, 136, 137, 138, 147, 148, 149, 150,
                151, 152, 153, 154, 155, 156, 157, 158
            };

            // Both modes resolve to 0 here, while IndependentReelsModeIds maps the same two keys
            // to 1.
            this.DefaultReelsModeIds = new Dictionary<string, int>
		    {
                { "regular" , 0}, //Regular
                { "freespins", 0} //Freespins
            };

		    // Keys come from RespinsModeKey, so string.Format("respin_{0}", 23) gives "respin_23",
		    // which maps to 3. Values run from 1 to 5, and several keys share a value.
		    this.IndependentReelsModeIds = new Dictionary<string, int>
		    {
                { "regular" , 1}, //Regular
                { "freespins", 1}, //Freespins
                { string.Format(RespinsModeKey, 1), 1}, //Starg Set 1
                { string.Format(RespinsModeKey, 2), 2}, //Starg Set 2
                { string.Format(RespinsModeKey, 3), 3}, //Starg Set 3
                { string.Format(RespinsModeKey, 4), 4}, //Starg Set 4
                { string.Format(RespinsModeKey, 12), 2}, //Starg Set 1 2
                { string.Format(RespinsModeKey, 23), 3}, //Starg Set 2 3
                { string.Format(RespinsModeKey, 34), 4}, //Starg Set 3 4
                { string.Format(RespinsModeKey, 5), 2}, //Starg Set 2 2
                { string.Format(RespinsModeKey, 6), 3}, //Starg Set 3 3
                { string.Format(RespinsModeKey, 7), 4}, //Starg Set 4 4
                { string.Format(RespinsModeKey, 8), 5}, //Starg Set 5 5
                { string.Format(RespinsModeKey, 10), 2}, //Starg Set 1 1
                { string.Format(RespinsModeKey, 20), 3}, //Starg Set 2 2
                { string.Format(RespinsModeKey, 30), 4}, //Starg Set 3 3
                { string.Format(RespinsModeKey, 40), 5}, //Starg Set 4 4
                { string.Format(RespinsModeKey, 50), 5}, //Starg Set 5 5
            };

            // This must come after every array it receives. The default mode table passed here is
            // CashSlotConstants.DefaultReelsModeIds, not this instance's DefaultReelsModeIds, so
            // editing the table above does not change what the context gets.
            this.CashSlotContext = new CashSlotContext(
                this.FastCashIconIndexes,
                this.FastCashIconRegularIndexes,
                this.FastCashIconRespinIndexes,
                this.FastCashIconFakeReelsRespinIndexes,
                this.FastCashIconFakeReelsChangeTextIndexes,
                this.RegularSpinTargetIconReplace,
                this.RegularSpinSourceIconReplace,
                this.ReSpinTargetIconReplace,
                this.ReSpinSourceIconReplace,
                this.FakeIconId,
                this.IconIdsPerEngine,
                this.FakeIconProbabilities,
                this.HiLowIconIds,
                CashSlotConstants.DefaultReelsModeIds,
                this.IndependentReelsModeIds
            );

		    // Level ids run from 0 to 3. IconIndexFastCashJackpots below uses only Mini, Minor and
		    // Major, so no icon id maps to GrandJackpotId 3.
		    this.GrandJackpotId = 3;
		    this.MajorJackpotId = 2;
		    this.MinorJackpotId = 1;
		    this.MiniJackpotId = 0;
            // Twelve icon ids, two per level in both the base and the hi-low sets. Each pair
            // matches IconMapping: 36 maps to 23 and both give MiniJackpotId 0.
            this.IconIndexFastCashJackpots = new Dictionary<int, int>
		    {
                // All mini fast cash jackpots
                {36, this.MiniJackpotId },
                {23, this.MiniJackpotId },
                // All minor fast cash jackpots
                {24, this.MinorJackpotId },
                {37, this.MinorJackpotId },
                // All major fast cash jackpots
                {38, this.MajorJackpotId },
                {25, this.MajorJackpotId },
                //Hi-Low Mini fast cash jackpots
                {136, this.MiniJackpotId },
                {123, this.MiniJackpotId },
                //Hi-Low Minor fast cash jackpots
                {137, this.MinorJackpotId },
                {124, this.MinorJackpotId },
                //Hi-Low Major fast cash jackpots
                {138, this.MajorJackpotId },
                { 125, this.MajorJackpotId },
            };

            this.GrandJackpotEmphasize = "GrandJackpotEmphasizeId";
            this.ChainAnimation = "ChainAnimation";
            // Has one placeholder, so 2 gives "flames_2".
            this.Flames = "flames_{0}";
            this.GrandSumoGong = "GrandSumoGong";
            this.GongResourcePath = "gong/feature/gong.object";
		    this.GongHolder = "holder_gong";
            this.GongStatic = "gong_static";
		    this.ReelAccelerationSoundNodeId = "reel_acceleration_sound";
		    // Built from both mode tables, so it must follow their assignment. Unlike
		    // CashSlotContext, it receives this instance's DefaultReelsModeIds.
		    this.ReelsModeIdSelector = new GrandSumoModeIdSelector(this.DefaultReelsModeIds, this.IndependentReelsModeIds);
		    // Both patterns take one argument, so 3 gives "coins_value_3" and "chain_3".
		    this.ChipsCounterPattern = "coins_value_{0}";
		    this.LocksPattern = "chain_{0}";
            // Five engines. NoLinesEnginesIndexes lists 1 to 4, which leaves 0 as the only index
            // not in it.
            this.ReelEngineCount = 5;
		    this.NoLinesEnginesIndexes = new[]
		    {
		        1,
                2,
                3,
                4
		    };

		    this.RespinMode = "RespinMode";
		    // Counters 5 and 50 are both respin_ keys in IndependentReelsModeIds, mapping to 2 and
		    // 5.
		    this.SuperMultiCoinGrabRespin = new[]
		    {
                //respin counters:
		        5,
		        50
		    };
            // Every counter here is also a respin_ key in IndependentReelsModeIds. Keys 6, 7 and 8
            // appear in neither this list nor SuperMultiCoinGrabRespin.
            this.MultiCoinGrabRespin = new[]
		    {
                //respin counters:
		        1,
		        2,
		        3,
		        4,
		        10,
		        20,
		        30,
		        40,
                //220|430|640
		        12,
		        23,
		        34
		    };
		    this.GoinGrabStartIconAnimation = "GoinGrabStartIconAnimation";
		    this.CoinsGrabTwinkIconsAnimation = "CoinsGrabTwinkIconsAnimation";
		    this.SuperMultiCoinGrabEngineIndexes = new[]
		    {
		        2,
		        3,
		        4,
		        5
		    };
		    // Holds the same values, 4 to 12, as HiLowIconIds, in its own array.
		    this.RandomIconReplaceTargetIds = new[]
		    {
				4,
				5,
				6,
				7,
				8,
				9,
				10,
				11,
				12
		    };
		    this.InnerCircleNode = "InnerCircle";
		    this.InnerCircleButton = "InnerCircleBtn";
		    this.TooltipIcNode = "Tooltip";
		    this.TooltipIcButton = "TooltipBtn";
		    // Three placeholders in reel, line, engine order: string.Format with 2, 1 and 3 gives
		    // "reel2_line1_engine3".
		    this.PositionPattern = "reel{0}_line{1}_engine{2}";
		    this.SparkRenderId = "spark_anim_{0}";
		    this.TwinkRed = "twink_red";
		    this.TwinkGold = "twink_gold";
		    this.CoinGrabCoinsPath = "slot/popups/coinGrabCoin/scene.object";
		    this.CoinGrabTallyPath = "slot/popups/coinGrabTally/scene.object";
		    this.WinCoinGrabPopupPath = "slot/popups/coinGrabWin/scene.object";
		    this.CoinsGrabFeatureHolderCoinId = "feature_holder_coingrab_coin";
		    // Each takes one argument, so 1 gives "show_gold1" and "show1".
		    this.ShowGoldState = "show_gold{0}";
		    this.ShowState = "show{0}";
		    this.TxtFastCashId = "txt_fastCash";
		    this.TxtFastCashJackpotId = "txt_fastCash_Jackpots";
		    this.ExplosionRightId = "explosion_r";
		    this.CounterRightId = "numm_fs_r";
		    this.SoundTwinkRedCoins = "sound_twink_red";
		    this.SoundTwinkGoldCoins = "sound_twink_gold";
		    this.SoundTwinkJackpotCoins = "sound_twink_jackpot";
		    this.LongLightningAnimRenderId = "lightning_anim_long";
		    this.MediumLightningAnimRenderId = "lightning_anim_medium";
		    this.ShortLightningAnimRenderId = "lightning_anim_short";
		    // Same text as the matching GrandSumoConstants members. It is set here because
		    // CoinGrabWelcomePopupStates reads the property right after.
		    this.ShowSuperMultiCoinGrab = "show_super";
		    this.ShowInnerCircleMultiCoinGrab = "show_ic";
		    this.SoundCoinGrabTriggerRed = "coingrab_trigger_red";
		    this.SoundCoinGrabTriggerGold = "coingrab_trigger_gold";
		    // Game field ids 1 to 4 get "show" and ids 5 to 8 get the super state, using the same
		    // keys as PositionsByGameFieldId.
		    this.CoinGrabWelcomePopupStates = new Dictionary<int, string>
		    {
                { 1, "show"},
                { 2, "show"},
                { 3, "show"},
                { 4, "show"},
                { 5, this.ShowSuperMultiCoinGrab },
                { 6, this.ShowSuperMultiCoinGrab },
                { 7, this.ShowSuperMultiCoinGrab },
                { 8, this.ShowSuperMultiCoinGrab }
            };
		    // Same content as GrandSumoConstants.PositionsByGameFieldId, but built as a new
		    // dictionary for each instance. Field 3, for example, is cells 30–34, 40–44 and 50–54.
		    this.PositionsByGameFieldId = new Dictionary<int, int[]>
		    {
                { 1, new []{0,  1,  2,  3,  4,  10, 11, 12, 13, 14, 20, 21, 22, 23, 24}},
                { 2, new []{5,  6,  7,  8,  9, 15, 16, 17, 18, 19, 25, 26, 27, 28, 29}},
                { 3, new []{30, 31, 32, 33, 34, 40, 41, 42, 43, 44, 50, 51, 52, 53, 54}},
                { 4, new []{35, 36, 37, 38, 39, 45, 46, 47, 48, 49, 55, 56, 57, 58, 59}},
                { 5, new []{0,  1,  2,  3,  4,  10, 11, 12, 13, 14, 20, 21, 22, 23, 24}},
                { 6, new []{5,  6,  7,  8,  9, 15, 16, 17, 18, 19, 25, 26, 27, 28, 29}},
                { 7, new []{30, 31, 32, 33, 34, 40, 41, 42, 43, 44, 50, 51, 52, 53, 54}},
                { 8, new []{35, 36, 37, 38, 39, 45, 46, 47, 48, 49, 55, 56, 57, 58, 59}}
            };
		    // The long, medium and short lists together hold every cell from 0 to 59 exactly once,
		    // split by field block. Field 1 gets 0, 10, 20 and 21 here, 1, 2, 11, 12, 22 and 23 as
		    // medium, and 3, 4, 13, 14 and 24 as short, which is all 15 of its cells.
		    this.LongLightningAnimationPositions = new[]
		    {
				0,  10, 20, 21, 
				9,  19, 28, 29, 
				30, 31, 40, 50, 
				38, 39, 49, 59,
		    };

		    // Six cells from each of the four field blocks, 24 in all.
		    this.MediumLightningAnimationPositions = new[]
		    {
				1,  2,  11, 12, 22, 23,
				7,  8,  17, 18, 26, 27,
				32, 33, 41, 42, 51, 52,
				36, 37, 47, 48, 57, 58
		    };

		    // Five cells from each field block, 20 in all. With 16 long and 24 medium cells, the
		    // three lists total 60.
		    this.ShortLightningAnimationPositions = new[]
		    {
				3,  4,  13, 14,  24, 
				5,  6,  15, 16,  25, 
				34, 43, 44, 53,  54,  
				35, 45, 46, 55,  56 
		    };

            // Keyed by machine id. Ids 520 and 11520 each get their own key set, with the same
            // last argument.
            this.PersonalJackpotKeysByMachineId = new Dictionary<int, PersonalJackpotKeysDto> {
                { 520, new PersonalJackpotKeysDto("grandSumo", "GrandSumo", "grandSumo", "sb") },
                { 11520, new PersonalJackpotKeysDto("grandSumoSlotoQuest", "GrandSumoSlotoQuest", "grandSumoSlotoQuest", "sb") }
            };

		}

		public SlotParams SlotParams
        {
            get;
        }

        public SlotParams IndependentSlotParams
        {
            get;
        }

        public int ScatterIconIndex
        {
            get;
        }

        public int WildIconIndex
        {
            get;
        }

        public int WildIconBgExpandedIndex
        {
            get;
        }

        public int WildIconFsExpandedIndex
        {
            get;
        }

        public int[] ExpandingWilds
        {
            get;
        }

        public KeyValuePair<int, int>[] IconSoundMapping
        {
            get;
        }

		public int MaxIconCount { get; }

	    public GroupsIconComparerInfo[] IconComparerInfos
		{
			get;
		}

        public Monosyne.Size FieldSize
        {
            get;
        }

        public MultiEngineReelMapping[] ReelMapping
        {
            get;
        }

        public CashSlotContext CashSlotContext
        {
            get;
        }

        public string ChipsCounterPattern
        {
            get;
        }

        public string LocksPattern
        {
            get;
        }

        public int ReelEngineCount
        {
            get;
        }

        public int[] NoLinesEnginesIndexes
        {
            get;
        }

        public string ShowSuperMultiCoinGrab
        {
            get;
        }

        public string SoundCoinGrabTriggerRed
        {
            get;
        }

        public string SoundCoinGrabTriggerGold
        {
            get;
        }

        public string ShowInnerCircleMultiCoinGrab
        {
            get;
        }

        public int[] SuperMultiCoinGrabEngineIndexes
        {
            get;
        }

        public int[] RandomIconReplaceTargetIds
        {
            get;
        }

        public Dictionary<int, PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId { get; }

        public int[] RegularSpinTargetIconReplace
        {
            get;
        }

        public int[][] RegularSpinSourceIconReplace { get; }

        public int[] ReSpinTargetIconReplace
        {
            get;
        }

        public int[][] ReSpinSourceIconReplace
        {
            get;
        }

	    public int[][] ReSpinSourceIconReplaceWithoutFastCashIcons { get; }

        public Dictionary<int, int> CoinsGrabIconsAnimationMapping { get; }

        public int FakeIconId
        {
            get;
        }

        public int[] HiLowIconIds
        {
            get;
        }

        public int[] FastCashIconRegularIndexes
        {
            get;
        }

        public int[] FastCashIconRespinIndexes
        {
            get;
        }

        public int[] FastCashIconFakeReelsChangeTextIndexes
        {
            get;
        }

        public int[] FastCashIconFakeReelsRespinIndexes
        {
            get;
        }

        public int[] FastCashIconIndexes
        {
            get;
        }

        public double[] FakeIconProbabilities
        {
            get;
        }

        public int[] FastCashGlowIconIndexes
        {
            get;
        }

        public int[][] IconIdsPerEngine
        {
            get;
        }

        public int[] JackpotIconIds
        {
            get;
        }

        public IFakeReelsConfig[] FakeReelsConfig
        {
            get;
        }

        /// <summary>
        /// The only public field in the class, so unlike the get-only properties it can be
        /// reassigned after construction.
        /// </summary>
        public Dictionary<string, int> DefaultReelsModeIds;
        public Dictionary<string, int> IndependentReelsModeIds { get; }
        public KeyValuePair<int, int>[] IconMapping { get; }
        public string WelcomeCoinGrabPopupPath { get; }
        public string CoinGlowResourcePath { get; }
        public string CoinGlowFeatureId { get; }
        public string CoinGlowAnimationKey { get; }
        public string CoinsGrabTwinkIconsAnimation { get; }
        public ICashReelsModeIdSelector ReelsModeIdSelector { get; }
        public string RespinMode { get; }
        public int[] SuperMultiCoinGrabRespin { get; }
        public int[] MultiCoinGrabRespin { get; }
        public string GoinGrabStartIconAnimation { get; }
        public string InnerCircleNode { get; }
        public string InnerCircleButton { get; }
        public string TooltipIcButton { get; }
        public string TooltipIcNode { get; }
        public string PositionPattern { get; }
        public string SparkRenderId { get; }
        public string TwinkRed { get; }
        public string TwinkGold { get; }
        public string CoinGrabCoinsPath { get; }
        public string CoinGrabTallyPath { get; }
        public string WinCoinGrabPopupPath { get; }
        public string CoinsGrabFeatureHolderCoinId { get; }
        public string ShowGoldState { get; }
        public string ShowState { get; }
        public string TxtFastCashId { get; }
        public string TxtFastCashJackpotId { get; }
        public string ExplosionRightId { get; }
        public string CounterRightId { get; }
        public string RespinsModeKey { get; }
        public string StartSetId { get; }
        public string LongLightningAnimRenderId { get; }
        public string MediumLightningAnimRenderId { get; }
        public string ShortLightningAnimRenderId { get; }
        public string SoundTwinkRedCoins { get; }
        public string SoundTwinkGoldCoins { get; }
        public string SoundTwinkJackpotCoins { get; }
        /// <summary>
        /// Filled in the constructor with the same cells as the static table in GrandSumoConstants.
        /// </summary>
        public Dictionary<int, int[]> PositionsByGameFieldId { get; }
        public int[] LongLightningAnimationPositions { get; }
        public int[] MediumLightningAnimationPositions { get; }
        public int[] ShortLightningAnimationPositions { get; }
        public Dictionary<int, string> CoinGrabWelcomePopupStates { get; }
        public int GrandJackpotId { get; }
        public int MajorJackpotId { get; }
        public int MinorJackpotId { get; }
        public int MiniJackpotId { get; }
        public Dictionary<int, int> IconIndexFastCashJackpots { get; }
        public string GrandJackpotEmphasize { get; }
        public string ChainAnimation { get; }
        public string Flames { get; }
        public string GrandSumoGong { get; }
        public string GongResourcePath { get; }
        public string GongHolder { get; }
        public string GongStatic { get; }
        public string ReelAccelerationSoundNodeId { get; }
    }
}
