/*
 * Holds shared static values for the feature: an asset tag, the id and name pairs used to look up
 * store assets, a message topic and event name, two tile and background ids, and a table giving
 * each listed PaymentPageType an integer id.
 */
using BRITEVEX.Payments.API.Model;
using System.Collections.Generic;

namespace BRITEVEX.ChooseYourOwnFeature
{
    public class ChooseYourOwnFeatureConstants
    {
        public static string AssetTag = "lucys_cruise_popup";

        /// <summary>
        /// Each Id is used with the Name that follows it; the store data provider passes the store
        /// and multiplier pairs to the assets service.
        /// </summary>
        public static string FBLCStoreConfigurationAssetId = "FBLC_Store";
        public static string FBLCStoreConfigurationAssetName = "FBLC_StoreConfig";
        public static string FBLCStoreSkuListAssetId = "FBLC_SkuList";
        public static string FBLCStoreSkuListAssetName = "AvailableSkus";
        public static string FBLCStoreMultipliersAssetId = "FBLC_MultipliersToSku";
        public static string FBLCStoreMultipliersAssetName = "MultiplierOptions";
		
        public static string RemoveNewLabelTopic = "StoreNewLabelRemoveTopic";
        public static string RemoveNewLabelEvent = "StoreNewLabelRemoveEvent";

        /// <summary>
        /// 11 is also the id that PaymentPageTypeToId gives PaymentPageType.Unknown.
        /// </summary>
        public static int ComingSoonTileId = 11;
        public static int DefaultBackgroundId = 0;

        /// <summary>
        /// Ids run from 0 to 11 with no gaps or repeats, one per listed type; a type that is not
        /// listed has no entry, so reading it through the indexer throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<PaymentPageType, int> PaymentPageTypeToId = new Dictionary<PaymentPageType, int>
        {
            { PaymentPageType.ChicagoSpecialOffer, 0},
            { PaymentPageType.RioDeJaneiroSpecialOffer, 1},
            { PaymentPageType.MoscowSpecialOffer, 2},
            { PaymentPageType.LasVegasSpecialOffer, 3},
            { PaymentPageType.MediterraneanSpecialOffer, 4},
            { PaymentPageType.RedCarpetCelebritiesOffer, 5},                    
            { PaymentPageType.Lvl95HeroPackageOffer, 6},
            { PaymentPageType.JapaneseSpecialOffer, 7},
            { PaymentPageType.ChinaSpecialOffer, 8},
            { PaymentPageType.Lvl30UnlockerPackageOffer, 9},
            { PaymentPageType.UkraineSpecialOffer, 10},
            { PaymentPageType.Unknown, 11}
        };
    }
}
