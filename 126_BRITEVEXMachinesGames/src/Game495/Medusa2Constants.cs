/*
 * Holds the fixed values the game shares: icon ids and the regular icon range, string ids for
 * teaser, sound and animation elements, wild icon ids, personal jackpot keys per machine id, and
 * an icon comparer group. Every member is a constant or a static readonly field.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using IconsInfo = BRITEVEX.ReelsEngine.IconsInfo;

namespace BRITEVEX.Machines.Games.Game495
{
	public static class Medusa2Constants
	{
		/// <summary>
		/// The scatter id 13 lies outside the regular range of 2 to 11.
		/// </summary>
		public const int ScatterIcon = 13;
		public const int LowestRegularIcon = 2;
		public const int HighestRegularIcon = 11;
		public const int FrozenMedusaIcon = 16;
		public const int HighestIcon = 20;

		/// <summary>
		/// Composite format string with the reel as {0} and the line as {1}, so
		/// string.Format(TeaserIdPattern, 2, 0) gives "reel2_line0".
		/// </summary>
		public const string TeaserIdPattern = "reel{0}_line{1}";
		public const string SoundFlyId = "sound_fly";
		public const string TeaserChannelId = "TeaserChannel";
		public const string TeaserFeatureId = "TeaserFeature";
		public const string TwinkSetId = "TwinkSetId";
		public const string FlySetId = "FlySetId";
		public const string FeatureHolderId = "feature_holder";
		public const string MedusaHeadId = "head_win_anim";
		public const string TwinkId = "twink_iconid_1";
		public const string WildTwinkResourcePath = "slot/popups/wildTwink/scene.object";

		/// <summary>
		/// The wilds are 1 and HighestIcon (20), both outside the regular range.
		/// </summary>
		public static readonly int[] WildIcons = new int[] { 1, HighestIcon };
		public static readonly int[] GameFields = new int[1];

		/// <summary>
		/// Machine ids 495 and 11495 both use "mm" as their last key.
		/// </summary>
		public static readonly Dictionary<int, PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId
			= new Dictionary<int, PersonalJackpotKeysDto>
			{
				{ 495, new PersonalJackpotKeysDto("medusaMagicMirror", "MedusaMagicMirror", "mmm", "mm") },
				{ 11495, new PersonalJackpotKeysDto("medusaMagicMirrorSlotoQuest", "MedusaMagicMirrorSlotoQuest", "mmmsq", "mm") }
			};

		/// <summary>
		/// Has a single group holding only the scatter icon, paired with a comparison delegate over
		/// two IconsInfo values.
		/// </summary>
		public static readonly GroupsIconComparerInfo[] IconComparerInfos
			= new GroupsIconComparerInfo[]
			{
				new GroupsIconComparerInfo(
					new int[] { ScatterIcon },
					// ReSharper disable once UseMethodAsMethodGroup
					new Func<IconsInfo, IconsInfo, int>(BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine.SimpleIconComparer.CompareIconsYandX)
				),
			};
	}
}
