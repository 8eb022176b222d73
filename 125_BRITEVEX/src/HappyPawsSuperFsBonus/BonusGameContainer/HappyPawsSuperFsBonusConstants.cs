/*
 * Names the objects of the free-spins popup and builds their ObjectPath mapping for whatever scene
 * path the configuration supplies. The same object names therefore work for any resource path.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.HappyPawsSuperFsBonus.BonusGameContainer {
    public static class HappyPawsSuperFsBonusConstants {
        public const string Main = "main";
        public const string ButtonId = "btn_start";
        public const string BetText = "bet_txt";
        public const string FreeSpinsText = "free_spins_txt";
        public const string PageText = "page_txt";
        public const string Pages = "pages";
        public const string PageStatePattern = "page_";

        /// <summary>
        /// Multiplier that derives the total bet from the line bet when the reward info carries no
        /// total. For example, 0.5 per line gives 25.
        /// </summary>
        public const int LinesCount = 50;

        /// <summary>
        /// Returns a new dictionary on each call. Pages and PageText are separate objects: the
        /// first is switched by state and the second receives the round number as text.
        /// </summary>
        public static Dictionary<string, ObjectPath> PickBonusIdMapping(string resourcePath) {
            return new Dictionary<string, ObjectPath> {
                {Main, new ObjectPath(resourcePath, Main)},
                {BetText, new ObjectPath(resourcePath, BetText)},
                {FreeSpinsText, new ObjectPath(resourcePath, FreeSpinsText)},
                {PageText, new ObjectPath(resourcePath, PageText)},
                {Pages, new ObjectPath(resourcePath, Pages)},
                {ButtonId, new ObjectPath(resourcePath, ButtonId)},
            };
        }
    }
}
