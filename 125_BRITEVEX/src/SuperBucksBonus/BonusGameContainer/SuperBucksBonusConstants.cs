/*
 * Names the scene objects the SuperBucks code addresses and maps each id or indexed pattern to an
 * object path inside a single scene resource.
 */
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using System.Collections.Generic;

namespace BRITEVEX.SuperBucksBonus.BonusGameContainer
{
	public static class SuperBucksBonusConstants
	{

		public const string SoundBgId = "sound_bg";

		public const string GameId = "game";

		public const string ItemPattern = "item_";

		public const string AmountPattern = "amount_";

		public const string AmountAnimPattern = "amount_anim_";

		public const string MultiplierPattern = "multiplier_";

		public const string MultiplierAnimPattern = "multiplier_anim_";

		public const string FsCountPattern = "fs_count_";

		public const string SoundClickPattern = "sound_click_";

		/// <summary>
		/// This is the same path the module passes in as the configuration's resource path, and
		/// every mapping entry points into it.
		/// </summary>
		public const string BonusResourcePath = "FreeSpinsGameModule/FreeSpinsGame_14/scene@.object";

		/// <summary>
		/// Indexed objects are listed once each as a prefix plus a bracketed range: [0..2] for
		/// fs_count_ and sound_click_, and [0..4] for the other prefixes.
		/// ResourceMappingUtils.ParseDictionary receives the dictionary as written.
		/// </summary>
		public static readonly Dictionary<string, ObjectPath> ResourceIdMapping = new Dictionary<string, ObjectPath>
		{
			{ SoundBgId, new ObjectPath(BonusResourcePath, SoundBgId) },
			{ GameId, new ObjectPath(BonusResourcePath, GameId) },
			{ ItemPattern + "[0..4]", new ObjectPath(BonusResourcePath, ItemPattern + "[0..4]") },
			{ FsCountPattern + "[0..2]", new ObjectPath(BonusResourcePath, FsCountPattern + "[0..2]") },
			{ MultiplierPattern + "[0..4]", new ObjectPath(BonusResourcePath, MultiplierPattern + "[0..4]") },
			{ AmountPattern + "[0..4]", new ObjectPath(BonusResourcePath, AmountPattern + "[0..4]") },
			{ MultiplierAnimPattern + "[0..4]", new ObjectPath(BonusResourcePath, MultiplierAnimPattern + "[0..4]") },
			{ AmountAnimPattern + "[0..4]", new ObjectPath(BonusResourcePath, AmountAnimPattern + "[0..4]") },
			{ SoundClickPattern + "[0..2]", new ObjectPath(BonusResourcePath, SoundClickPattern + "[0..2]") }
		};
	}
}
