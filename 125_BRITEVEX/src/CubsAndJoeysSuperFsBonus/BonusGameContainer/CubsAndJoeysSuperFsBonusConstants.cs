/*
 * Names shared by the super free-spins builders, input processor and configuration: the single
 * scene path, the asset tag and holder, and the object ids. ResourceIdMapping maps each of those
 * ids to an ObjectPath inside that scene.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.CubsAndJoeysSuperFsBonus.BonusGameContainer
{
    public static class CubsAndJoeysSuperFsBonusConstants
    {
        public const string BonusResourcePath = "PickBonus/CubsAndJoeysFsPopups/popups/scene@.object";

        public const string AssetTag = "cubs_and_joeys_fs_super_bonus";
        public const string BonusGameHolderId = "FeatureTopMostHolder";
        public const int BonusGameId = 0;

        /// <summary>
        /// Object ids double as the mapping keys, so the builders and the input processor look
        /// objects up by these same strings.
        /// </summary>
        public const string Main = "main";
        public const string ButtonId = "btn_start";
        public const string BetText = "bet_txt";
        public const string FreeSpinsText = "free_spins_txt";
        public const string Pages = "pages";
        /// <summary>
        /// FsMode is appended to this prefix to form a pages state such as page_1.
        /// </summary>
        public const string PageStatePattern = "page_";

        /// <summary>
        /// The data builder divides the total bet by this value to get the per-line bet.
        /// </summary>
        public const int LinesCount = 50;

        public static string[] BonusResourcePaths =
        {
            BonusResourcePath
        };

        public static readonly Dictionary<string, ObjectPath> ResourceIdMapping = new Dictionary<string, ObjectPath>
        {
            {Main, new ObjectPath(BonusResourcePath, Main)},
            {BetText, new ObjectPath(BonusResourcePath, BetText)},
            {FreeSpinsText, new ObjectPath(BonusResourcePath, FreeSpinsText)},
            {Pages, new ObjectPath(BonusResourcePath, Pages)},
            {ButtonId, new ObjectPath(BonusResourcePath, ButtonId)}
        };
    }
}
