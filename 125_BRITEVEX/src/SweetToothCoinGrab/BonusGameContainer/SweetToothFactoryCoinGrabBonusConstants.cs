/*
 * Holds the holder id, popup scene path and resource ids for the coin-grab bonus popup. Each entry
 * of ResourceIdMapping points at a named object inside that one popup scene path.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.SweetToothCoinGrab.BonusGameContainer
{
    public class SweetToothFactoryCoinGrabBonusConstants
    {
        public const int BonusGameId = 0;
       
        /// <summary>
        /// HolderId in the configuration returns this value.
        /// </summary>
        public const string BonusGameHolderId  = "FeatureTopMostHolder";
        public const string BonusPopupResourcePath = "PickBonus/SweetToothRsPopups/popups/scene@.object";
        /// <summary>
        /// The configuration passes this one-element array as the set's resource paths.
        /// </summary>
        public static string[] BonusResourcePaths = { BonusPopupResourcePath };
        
        //Resource ids
        public static readonly Dictionary<string, ObjectPath> ResourceIdMapping = new Dictionary<string, ObjectPath>
        {
            {"main", new ObjectPath(BonusPopupResourcePath, "main")},
            {"txt_repeatWin", new ObjectPath(BonusPopupResourcePath, "txt_repeatWin")},
            {"btn_backToGame", new ObjectPath(BonusPopupResourcePath, "btn_backToGame")}
        };

        /// <summary>
        /// Main, ButtonId and ReSpinsText repeat the keys of ResourceIdMapping, so renaming one
        /// means renaming its key there too.
        /// </summary>
        public const string Main = "main";
        public const string ButtonId = "btn_backToGame";
        public const string ReSpinsText = "txt_repeatWin";
    }
}
