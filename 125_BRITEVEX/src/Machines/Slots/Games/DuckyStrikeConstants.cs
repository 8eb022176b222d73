/*
 * Holds shared constants for one slot game: feature, channel, scene-node and sound ids, format
 * patterns, icon groups, icon and sound mappings, comparer groups and anticipation settings. The
 * icon values come from the Icon enum. Several tables are built from the ones above them, which
 * works because static fields are initialized in the order they are written.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Games.Game309.Slot;

namespace BRITEVEX.Machines.Slots.Games
{
	public class DuckyStrikeConstants
	{
		public const string DuckyStickyIconFeatureId = "DuckyStickyIconFeatureId";
		public const string DuckyStickyIconChannelId = "DuckyStickyIconChannelId";
		public const string StickyIconFeatureHolderId = "stickyIcon_holder";
		public const string SoundStickyId = "wild_sticky";
		public const string SoundCollapseId = "wild_collapse";
		public const string SoundFlyId = "sound_fly";
		public const string StaticStickyIconId = "static_icon";
		public const string StaticPinkIconId = "static_icon_back";
		public const string AnimatedStickyIconId = "anim_icon_back";
		public const string StickyIconPath = "slot/popups/stickyIcon/scene.object";
		/// <summary>
		/// Each pattern takes one argument through string formatting; for example,
		/// WildReelIdPattern with 2 gives wild_reel_2.
		/// </summary>
		public const string StickyIconOnStopAnimSetIdPattern = "Sticky Icon On Reel Stopped Each Reel {0}";
		public const string WildReelIdPattern = "wild_reel_{0}";
		public const string CartsFeatureId = "CartsFeatureId";
		public const int CartsActiveItemReelId = 2;

		public static WinLinesMapping WinLinesMapping = new WinLinesMapping(1, 50);

		/// <summary>
		/// Keyed by machine id, with each listed id mapped to its own key set; the indexer throws
		/// KeyNotFoundException for an id that is not listed.
		/// </summary>
		public static readonly Dictionary<int, PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId = new Dictionary<int, PersonalJackpotKeysDto>
		{
			{ 471, new PersonalJackpotKeysDto("duckystrikes", "DuckyStrikes", "duckystrikes", "ds") },
			{ 11471, new PersonalJackpotKeysDto("duckystrikesSQ", "DuckyStrikesSQ", "duckystrikesSQ", "ds") }
		};

		public static readonly int[] ScatterIconsIds =
		{
			(int)Icon.scatter
		};

		/// <summary>
		/// Car and gear count as wilds, and IconMapping maps both onto the plain wild.
		/// </summary>
		public static readonly int[] WildIconsIds =
		{
			(int)Icon.wild,
			(int)Icon.sticky_wild,
			(int)Icon.car,
			(int)Icon.gear
		};

		public static readonly int[] SimpleIconIds =
		{
			(int)Icon.blue_rubber,
			(int)Icon.beige_rubber,
			(int)Icon.black_rubber,
			(int)Icon.white_rubber,
			(int)Icon.tracks,
			(int)Icon.cherry,
			(int)Icon.bar,
			(int)Icon.grapes,
			(int)Icon.lemon,
			(int)Icon.orange,
			(int)Icon.watermelon
		};

		public static readonly int StickyWildId = (int)Icon.sticky_wild;

		public static readonly int ReelsAmount = 5;

		public static readonly KeyValuePair<int, int>[] IconMapping =
		{
			new KeyValuePair<int, int>((int)Icon.car, (int)Icon.wild),
			new KeyValuePair<int, int>((int)Icon.gear, (int)Icon.wild)
		};

		/// <summary>
		/// Every simple icon, and every wild except the plain wild, has a sound key. The wild
		/// variants use the wild sound, rubbers and tracks use blue_rubber, and the fruits and bar
		/// use low_value.
		/// </summary>
		public static readonly KeyValuePair<int, int>[] IconSoundMapping =
		{
			new KeyValuePair<int, int>((int)Icon.car, (int)Icon.wild),
			new KeyValuePair<int, int>((int)Icon.gear, (int)Icon.wild),
			new KeyValuePair<int, int>((int)Icon.sticky_wild, (int)Icon.wild),
			new KeyValuePair<int, int>((int)Icon.blue_rubber, (int)Icon.blue_rubber),
			new KeyValuePair<int, int>((int)Icon.beige_rubber, (int)Icon.blue_rubber),
			new KeyValuePair<int, int>((int)Icon.black_rubber, (int)Icon.blue_rubber),
			new KeyValuePair<int, int>((int)Icon.white_rubber, (int)Icon.blue_rubber),
			new KeyValuePair<int, int>((int)Icon.tracks, (int)Icon.blue_rubber),
			new KeyValuePair<int, int>((int)Icon.cherry, (int)Icon.low_value),
			new KeyValuePair<int, int>((int)Icon.bar, (int)Icon.low_value),
			new KeyValuePair<int, int>((int)Icon.grapes, (int)Icon.low_value),
			new KeyValuePair<int, int>((int)Icon.lemon, (int)Icon.low_value),
			new KeyValuePair<int, int>((int)Icon.orange, (int)Icon.low_value),
			new KeyValuePair<int, int>((int)Icon.watermelon, (int)Icon.low_value)
		};

		/// <summary>
		/// Relies on ScatterIconsIds and WildIconsIds already being set above; moving this field
		/// before them would hand null arrays to the comparer groups.
		/// </summary>
		public static readonly GroupsIconComparerInfo[] IconComparerInfos =
		{
			new GroupsIconComparerInfo(ScatterIconsIds, SimpleIconComparer.CompareIconsYandX),
			new GroupsIconComparerInfo(WildIconsIds, SimpleIconComparer.CompareIconsYandX)
		};

		public static readonly IReadOnlyList<AnticipationBaseTypeConfig> AnticipationConfigs = new[]
		{
			new AnticipationBaseTypeConfig
			{
				// Targets only the scatter, with a per-reel list of five entries, one for each
				// reel in ReelsAmount. IconsNumForWin is 3 and IconsMinNumForAnticipation is 1.
				TargetIconIds = new List<int>
				{
					(int)Icon.scatter,
				},
				PossibleIconsAmountPerReels = new List<int>
				{
					1, 1, 1, 1, 1
				},
				Priority = 0,
				GameFieldId = 0,
				AnticipatorId = 0,
				IconsNumForWin = 3,
				IconsMinNumForAnticipation = 1
			}
		};

		public static readonly List<GameFieldGeometryModel> AnticipationGeometryList = new List<GameFieldGeometryModel>
		{
			new GameFieldGeometryModel
			{
				// The single field index 0 matches GameFieldId 0 in the anticipation config.
				GameFieldIndex = 0,
				ReelsAmount = ReelsAmount,
			}
		};
	}
}
