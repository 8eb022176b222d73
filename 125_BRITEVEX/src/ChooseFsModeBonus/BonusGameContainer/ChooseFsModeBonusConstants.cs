/*
 * Holds the scene ids and name prefixes that the default bonus looks up, and builds their
 * id-to-ObjectPath mapping under a given resource path.
 */
namespace BRITEVEX.ChooseFsModeBonus.BonusGameContainer
{
    #region

    using System.Collections.Generic;
    using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

    #endregion

    public class ChooseFsModeBonusConstants
    {
        public const string SoundBgId = "sound_bg";

        public const string GameId = "game";
        public const string ItemPattern = "item_";
        public const string FsCountPattern = "fs_count_";
        public const string SoundClickPattern = "sound_click_";

        #region

        /// <summary>
        /// Each key equals the object name used in its ObjectPath, and the three prefix entries
        /// carry a literal "[0..2]" suffix; for example, ItemPattern gives both the key and the
        /// name "item_[0..2]". The five keys are distinct, so the initializer never hits a
        /// duplicate-key exception.
        /// </summary>
        public static Dictionary<string, ObjectPath> PickBonusIdMapping(
            string resourcePath)
        {
            return new Dictionary<string, ObjectPath>
            {
                {SoundBgId, new ObjectPath(resourcePath, SoundBgId)},
                {GameId, new ObjectPath(resourcePath, GameId)},
                {string.Concat(ItemPattern, "[0..2]"), new ObjectPath(resourcePath, string.Concat(ItemPattern, "[0..2]"))},
                {string.Concat(FsCountPattern, "[0..2]"), new ObjectPath(resourcePath, string.Concat(FsCountPattern, "[0..2]"))},
                {string.Concat(SoundClickPattern, "[0..2]"), new ObjectPath(resourcePath, string.Concat(SoundClickPattern, "[0..2]"))}
            };
        }
        #endregion
    }
}
