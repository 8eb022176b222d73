/*
 * Holds the fixed names, paths and lookup tables that SlotComponents489 reads. These include bonus
 * type strings, game-mania node, event and popup path names, jackpot animation name patterns, and
 * per-machine maps keyed by 489 and 11489. Many values come in pairs, one for each machine id,
 * with the second carrying a SlotoQuest suffix or infix.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.BonusGame;
using BRITEVEX.Machines.Slots.Components.BonusGame.Rewards;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.MultiEngine.Costs;
using BRITEVEX.Machines.Slots.Games.Common.Network.Messages.Presets;
using BRITEVEX.Machines.Slots.Games.Common.ProgressiveStates;
using BRITEVEX.Machines.Slots.Games.Common.ReelsJackpots;
using BRITEVEX.Machines.Slots.Games.Common.Sounds;
using BRITEVEX.Machines.Slots.Games.Common.XInARowPopupMessageContainers;

namespace BRITEVEX.Machines.Games.Game489
{
	/// <summary>
	/// Holds only const and static readonly members. None of them are set at run time by this
	/// class.
	/// </summary>
	public class SmokinRapidConstants
	{
		/// <summary>
		/// Used directly as the free spin bonus type and also as the 489 entry of
		/// FsBonusTypeByMachineId, so changing it changes both.
		/// </summary>
		public const string FsBonusType = "SmokinRapidWheel";

		public const string PickThreeBonusType = "SmokinRapid";

		/// <summary>
		/// This is the 11489 value in FsBonusTypeByMachineId.
		/// </summary>
		public const string RenvatraFsBonusType = "SmokinRapidWheelSlotoQuest";

		public const string LightningAnimationSound = "sound_lightning_0";

		public const string WildEngineFlameIconPath = "slot/popups/FlyIcon/wild_anim";

		public const string GameManiaControlNodeId = "GM";
		public const string GameManiaFeatureId = "GameManiaFeature";
		public const string EnableGameManiaMeter = "EnableGameManiaMeter";
		public const string HideGameManiaMeter = "HideGameManiaMeter";
		public const string GetGameManiaMeterProgression = "GetGameManiaMeterProgression";
		public const string GetGameManiaMeterProgressionAfterFS = "GetGameManiaMeterProgressionAfterFS";
		public const string ShowGameManiaNotificationPopups = "ShowGameManiaNotificationPopups";
		/// <summary>
		/// Shared by SegmentationTotalBetComponent and the progressive locker, so both use one
		/// feature id.
		/// </summary>
		public const string ProgressiveBarSegmentationId = "PROGRESSIVE_FEATURE_489";
		public const string ExternalGamePromoId = "SmokinRapidWheelSuperGM";
		public const string ExternalGameSlotoQuestPromoId = "SmokinRapidWheelSuperGMSlotoQuest";

		public const string Progress = "PROGRESS";
		public const int ProgressionSize = 5;

		/// <summary>
		/// Passed as the second argument of the game-mania builders for both the start and the
		/// retrigger free spin popups.
		/// </summary>
		public const string FreeSpinsGameManiaStartPopupPath = "slot/popups/freespins/startGM.object";
		public const string FreeSpinsGameManiaWinPopupPath = "slot/popups/freespins/winGM.object";

		public const string GameManiaMeterActiveNode = "GM_active";
		public const string GameManiaMeterInactiveNode = "GM_inactive";
		public const string GameManiaMeterButtonNode = "btn_GM";
		public const string GameManiaMeterButtonTextNode = "txt_gm_meter";
		public const string GameManiaMeterInactiveState = "inactive";
		public const string GameManiaMeterActiveState = "active";
		public const int DigitsForConversion = 3;

		/// <summary>
		/// ShowPopupComponent shows this popup on GameManiaOpenPromoEvent and the next one on
		/// GameManiaClosePromoEvent.
		/// </summary>
		public const string GameManiaPromotionEnabledPopupPath = "slot/popups/gamemania_tool_tip/startGM.object";
		public const string GameManiaPromotionDisabledPopupPath = "slot/popups/gamemania_tool_tip/endGM.object";
		public const string GameManiaOpenPromoEvent = "GameManiaOpenPromoEvent";
		public const string GameManiaClosePromoEvent = "GameManiaClosePromoEvent";

		/// <summary>
		/// This map and the next two contain only the keys 489 and 11489. The readonly keyword
		/// fixes the field's reference, not the dictionary's contents.
		/// </summary>
		public static readonly Dictionary<int, string> FsBonusTypeByMachineId = new Dictionary<int, string>
		{
			{489, FsBonusType},
			{11489, RenvatraFsBonusType}
		};

		/// <summary>
		/// The 11489 value is a literal rather than a named constant, unlike the 489 value.
		/// </summary>
		public static readonly Dictionary<int, string> PickBonusTypeByMachineId = new Dictionary<int, string>
		{
			{489, PickThreeBonusType},
			{11489, "SmokinRapidSlotoQuest"}
		};

		/// <summary>
		/// Both entries share the last argument "sr". The jackpot animation patterns below carry
		/// the same suffix just before their {0} placeholder.
		/// </summary>
		public static readonly Dictionary<int, PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId = new Dictionary<int, PersonalJackpotKeysDto>
		{
			{
				489,
				new PersonalJackpotKeysDto(
					"smokinrapid",
					"SmokinRapid",
					"smokinRapid",
					"sr"
				)
			},
			{
				11489,
				new PersonalJackpotKeysDto(
					"smokinrapidslotoquest",
					"SmokinRapidSlotoQuest",
					"smokinRapidSlotoQuest",
					"sr"
				)
			}
		};
		/// <summary>
		/// An array of pairs rather than a dictionary, with keys 0 to 7 in order. Key 4 maps to "4"
		/// and every other key maps to "3". The values are strings, and the table is passed to the
		/// start free spin popup builder.
		/// </summary>
		public static readonly KeyValuePair<int, string>[] WildCounterByFreeSpinMode =
			{
				new KeyValuePair<int, string>(0, "3"),
				new KeyValuePair<int, string>(1, "3"),
				new KeyValuePair<int, string>(2, "3"),
				new KeyValuePair<int, string>(3, "3"),
				new KeyValuePair<int, string>(4, "4"),
				new KeyValuePair<int, string>(5, "3"),
				new KeyValuePair<int, string>(6, "3"),
				new KeyValuePair<int, string>(7, "3")
			};

		/// <summary>
		/// {0} - expected multiplier
		/// </summary>
		public static readonly string JackpotWinAnimForRegularSpinPattern = "jackpot_win_anim_rs_sr{0}";

		/// <summary>
		/// {0} - expected multiplier
		/// </summary>
		public static readonly string JackpotWinAnimForFreeSpinPattern = "jackpot_win_anim_fs_sr{0}";

		/// <summary>
		/// {0} - expected multiplier
		/// </summary>
		public static readonly string JackpotWinAnimForBonusPattern = "jackpot_win_anim_bonus_sr{0}";

		public static readonly string IconAnimationHolder = "anim_icons_holder_0";

		/// <summary>
		/// Node id and duration for the wild engine flame icon, which sits beside
		/// WildEngineFlameIconPath above.
		/// </summary>
		public static readonly string WildEngineFlameIconNodeId = "wild_engine_flame";
		public static readonly int WildEngineFlameIconAnimationDuration = 2000;

		/// <summary>
		/// Message type for the 489 machine. The next constant is its SlotoQuest counterpart,
		/// following the same pairing as the other per-machine values.
		/// </summary>
		public const string AverageBetMessageType = "chips.collecting.update.SmokinRapidAverage";

		public const string AverageBetSlotoQuestMessageType = "chips.collecting.update.SmokinRapidSlotoQuestAverage";
	}
}
