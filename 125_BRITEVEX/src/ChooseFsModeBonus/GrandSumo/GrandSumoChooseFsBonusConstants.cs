/*
 * Names the scene ids and prefixes that the GrandSumo bonus uses and builds their id-to-ObjectPath
 * mapping. The only value that differs from ChooseFsModeBonusConstants is the sound entry,
 * sound_intro instead of sound_bg.
 */
namespace BRITEVEX.ChooseFsModeBonus.GrandSumo
{
    #region

    using System.Collections.Generic;
    using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

    #endregion

    public class GrandSumoChooseFsBonusConstants
    {
        public const string SoundIntroBg = "sound_intro";

        public const string GameId = "game";
        public const string ItemPattern = "item_";
        public const string FsCountPattern = "fs_count_";
        public const string SoundClickPattern = "sound_click_";

        #region

        /// <summary>
        /// Keys and ObjectPath names are the same strings, with the prefix entries suffixed by a
        /// literal "[0..2]", as in "fs_count_[0..2]". All five keys differ, so building the
        /// dictionary cannot throw on a duplicate.
        /// </summary>
        public static Dictionary<string, ObjectPath> PickBonusIdMapping(string resourcePath)
        {
            return new Dictionary<string, ObjectPath>
            {
                {SoundIntroBg, new ObjectPath(resourcePath, SoundIntroBg)},
                {GameId, new ObjectPath(resourcePath, GameId)},
                {string.Concat(ItemPattern, "[0..2]"), new ObjectPath(resourcePath, string.Concat(ItemPattern, "[0..2]"))},
                {string.Concat(FsCountPattern, "[0..2]"), new ObjectPath(resourcePath, string.Concat(FsCountPattern, "[0..2]"))},
                {string.Concat(SoundClickPattern, "[0..2]"), new ObjectPath(resourcePath, string.Concat(SoundClickPattern, "[0..2]"))}
            };
        }
        #endregion
    }
}
