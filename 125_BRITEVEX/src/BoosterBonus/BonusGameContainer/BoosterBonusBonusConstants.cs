/*
 * Holds the shared identifiers of the booster bonus: scene object names and name patterns used by
 * the action builder and the input processor, the user-choice value for the start button, and four
 * scene resource paths. When the type loads, it builds one dictionary per resource path that maps
 * each object name to an ObjectPath. It also builds a dictionary of rotation animation factories,
 * one per wheel, keyed by the wheel object names. The pattern constants are formatted with a box
 * or sector index, so "box_{0}" with index 1 becomes "box_1", which matches the box's position in
 * the selection list.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.BoosterBonus.BonusGameContainer
{
	public class BoosterBonusBonusConstants
	{
		public const string ValueModifierRewardType = "VALUE_MODIFIER";

		public const string GoodsRewardType = "GOODS";

		public const int OuterWheelGroupId = 0;

		public const int InnerWheelGroupId = 1;

		public const int SelectionGroupId = 2;

		/// <summary>
		/// The input processor reports this value when the start button is tapped. The action
		/// builder compares both the user's choice and the click response's RoundId against it to
		/// tell a wheel spin from a selection pick.
		/// </summary>
		public const int UserChoiceForWheelButton = 0;

		/// <summary>
		/// Passed as the sector count to both rotation animation factories in
		/// SectorWheelRotationAnimationProvider.
		/// </summary>
		public const int OuterWheelSectorCount = 8;

		public const int InnerWheelSectorCount = 8;

		#region Object name constants

		#region Common

		public const string RootControlId = "game";

		public const string StartBtnId = "btn_start";

		public const string InnerWheelId = "wheel_0";

		public const string OuterWheelId = "wheel_1";

		public const string SelectionPopupId = "selection";

		public const string WinShimerId = "win_shimmer";

		#endregion

		#region Selection

		public const string SelectionBoxPattern = "box_{0}";

		public const string SelectionBoxButtonPattern = "btn_box_{0}";

		public const string SelectionBoxSpinAmountTxtPattern = "txt_spins_{0}";

		public const string SelectionBetTxtPattern = "txt_bet_{0}";

		public const string SelectionBoxExtraTxtPattern = "txt_extra_{0}";

		public const string SelectionBoxItemsExtraPattern = "items_extra_{0}";

		public const string SelectionBoxItemsStatePattern = "item_{0}";

		#endregion

		#region Wheels

		public const string InnerSoundTickerId = "sound_ticker_0";

		public const string OuterSoundTickerId = "sound_ticker_1";

		public const string InnerWheelTxtPattern = "wheel_spins_{0}";

		public const string OuterWheelAnimPattern = "wheel_anim_{0}";

		/// <summary>
		/// In StateType mode the builder fills this with the sector's value cast to int, so 3.0
		/// gives state "item_3" at start, and OuterWheelWinStatePattern then gives "item_3_win" for
		/// the winning sector.
		/// </summary>
		public const string OuterWheelStatePattern = "item_{0}";

		/// <summary>
		/// Used as the winning outer sector's state in ItemsType mode, where the sectors show text
		/// instead of per-value states.
		/// </summary>
		public const string OuterWheelWinItemState = "item_win";

		public const string OuterWheelWinStatePattern = "item_{0}_win";

		#endregion

		#region Sound

		public const string SoundBgId = "sound_bg";

		public const string SoundWheelAppearId = "sound_bonus_wheel_appears";

		public const string SoundWheelStopId = "sound_wheel_stop_and_highlighting";

		public const string SoundSelectionBgId = "sound_bgSelection";

		#endregion

		#endregion

		#region ResourceId mappings

		#region Resource paths

		/// <summary>
		/// Each path yields its own mapping in ResourceIdMappings, and its list position equals the
		/// path's suffix number. These fields are public and writable, but reassigning one later
		/// leaves the already built mappings unchanged.
		/// </summary>
		public static string GetMeAStoryBoosterResourcePath0 = "BoosterBonus/GetMeAStoryBooster_0/scene@.object";
		public static string GetMeAStoryBoosterResourcePath1 = "BoosterBonus/GetMeAStoryBooster_1/scene@.object";
		public static string GetMeAStoryBoosterResourcePath2 = "BoosterBonus/GetMeAStoryBooster_2/scene@.object";
		public static string GetMeAStoryBoosterResourcePath3 = "BoosterBonus/GetMeAStoryBooster_3/scene@.object";

		private static List<Dictionary<string, ObjectPath>> GenerateAllResourceIdMappings()
		{
			return new List<Dictionary<string, ObjectPath>>
			{
				GenerateResourceIdMapping(GetMeAStoryBoosterResourcePath0),
				GenerateResourceIdMapping(GetMeAStoryBoosterResourcePath1),
				GenerateResourceIdMapping(GetMeAStoryBoosterResourcePath2),
				GenerateResourceIdMapping(GetMeAStoryBoosterResourcePath3)
			};
		} 

		/// <summary>
		/// Static field initializers run in text order, so this line must stay below the four path
		/// fields; placed above them, it would build the mappings with null paths.
		/// </summary>
		public static List<Dictionary<string, ObjectPath>> ResourceIdMappings = GenerateAllResourceIdMappings();

		#endregion

		#region Factories

		/// <summary>
		/// The keys are the wheel object names that the builder passes to Wheel.Start and
		/// Wheel.Stop. The two entries differ only in the wheel id, the third argument, the float
		/// argument (0.7 versus 0.5) and the sound ticker id; all other arguments are the same.
		/// </summary>
		public static readonly Dictionary<string, ISectorWheelRotationAnimationFactory> SectorWheelRotationAnimationProvider = new Dictionary
			<string, ISectorWheelRotationAnimationFactory>
			{
				{
					OuterWheelId,
					new SectorWheelRotationAnimationFactory(
						OuterWheelId,
						OuterWheelSectorCount,
						true,
						4000,
						2000,
						0.7f,
						3,
						1,
						10,
						true,
						0,
						0,
						false,
						OuterSoundTickerId
						)
				},
				{
					InnerWheelId,
					new SectorWheelRotationAnimationFactory(
						InnerWheelId,
						OuterWheelSectorCount,
						false,
						4000,
						2000,
						0.5f,
						3,
						1,
						10,
						true,
						0,
						0,
						false,
						InnerSoundTickerId
						)
				}
			};
		#endregion

		#region Generate Mappings

		/// <summary>
		/// Maps each object name to an ObjectPath with that same name inside the given scene, so
		/// the key and the object name are always the same string. Pattern entries are formatted
		/// with the literal text "[0..2]" or "[0..7]", so each one adds a single key such as
		/// "box_[0..2]" rather than one entry per index.
		/// </summary>
		private static Dictionary<string, ObjectPath> GenerateResourceIdMapping(string resourcePath)
		{
			return new Dictionary<string, ObjectPath>
			{
				#region common

				{
					RootControlId, new ObjectPath(resourcePath, RootControlId)
				},
				{
					StartBtnId, new ObjectPath(resourcePath, StartBtnId)
				},
				{
					SelectionPopupId, new ObjectPath(resourcePath, SelectionPopupId)
				},
				{
					string.Format(SelectionBoxPattern, "[0..2]"),
					new ObjectPath(resourcePath, string.Format(SelectionBoxPattern, "[0..2]"))
				},
				{
					string.Format(SelectionBoxButtonPattern, "[0..2]"),
					new ObjectPath(resourcePath, string.Format(SelectionBoxButtonPattern, "[0..2]"))
				},
				{
					string.Format(SelectionBoxSpinAmountTxtPattern, "[0..2]"), new ObjectPath(resourcePath,
						string.Format(SelectionBoxSpinAmountTxtPattern, "[0..2]"))
				},
				{
					string.Format(SelectionBetTxtPattern, "[0..2]"),
					new ObjectPath(resourcePath, string.Format(SelectionBetTxtPattern, "[0..2]"))
				},
				{
					string.Format(SelectionBoxExtraTxtPattern, "[0..2]"),
					new ObjectPath(resourcePath, string.Format(SelectionBoxExtraTxtPattern, "[0..2]"))
				},
				{
					string.Format(SelectionBoxItemsExtraPattern, "[0..2]"),
					new ObjectPath(resourcePath, string.Format(SelectionBoxItemsExtraPattern, "[0..2]"))
				},
				{
					InnerWheelId, new ObjectPath(resourcePath, InnerWheelId)
				},
				{
					OuterWheelId, new ObjectPath(resourcePath, OuterWheelId)
				},
				{
					WinShimerId, new ObjectPath(resourcePath, WinShimerId)
				},
				#endregion

				#region wheels

				{
					string.Format(InnerWheelTxtPattern, "[0..7]"),
					new ObjectPath(resourcePath, string.Format(InnerWheelTxtPattern, "[0..7]"))
				},
				{
					string.Format(OuterWheelAnimPattern, "[0..7]"),
					new ObjectPath(resourcePath, string.Format(OuterWheelAnimPattern, "[0..7]"))
				},
				{
					OuterSoundTickerId,
					new ObjectPath(resourcePath, OuterSoundTickerId)
				},
				{
					InnerSoundTickerId,
					new ObjectPath(resourcePath, InnerSoundTickerId)
				},
				#endregion

				#region sounds

				{
					SoundWheelAppearId,
					new ObjectPath(resourcePath, SoundWheelAppearId)
				},
				{
					SoundBgId,
					new ObjectPath(resourcePath, SoundBgId)
				},
				{
					SoundSelectionBgId,
					new ObjectPath(resourcePath, SoundSelectionBgId)
				},
				{
					SoundWheelStopId,
					new ObjectPath(resourcePath, SoundWheelStopId)
				}

				#endregion
			};
		}

		#endregion

		#endregion
	}
}
