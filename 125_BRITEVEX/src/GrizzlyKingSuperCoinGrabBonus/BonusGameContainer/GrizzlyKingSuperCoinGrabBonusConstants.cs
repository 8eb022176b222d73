/*
 * Names the popup scene resource and the objects inside it. The mapping ties each object name to
 * an ObjectPath in that one scene, so objects can be looked up by name.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.GrizzlyKingSuperCoinGrabBonus.BonusGameContainer {
    public class GrizzlyKingSuperCoinGrabBonusConstants {
        public const int BonusGameId = 0;
        public const string BonusGameHolderId = "FeatureTopMostHolder";

        public const string BonusPopupResourcePath = "PickBonus/GrizzlyKingFsPopups/popups/scene@.object";
        public const string Main = "main";
        public const string ButtonId = "btn_backToGame";
        public const string ReSpinsText = "txt_repeatWin";

        /// <summary>
        /// The scene list and every mapping entry point at BonusPopupResourcePath, so changing that
        /// constant moves all lookups together.
        /// </summary>
        public static string[] BonusResourcePaths = {BonusPopupResourcePath};
        /// <summary>
        /// Keys are the same ids the action builder and the input processor pass when they address
        /// objects.
        /// </summary>
        public static readonly Dictionary<string, ObjectPath> ResourceIdMapping = new Dictionary<string, ObjectPath> {
            {Main, new ObjectPath(BonusPopupResourcePath, Main)},
            {ReSpinsText, new ObjectPath(BonusPopupResourcePath, ReSpinsText)},
            {ButtonId, new ObjectPath(BonusPopupResourcePath, ButtonId)},
        };
    }
}
