/*
 * Reads personal jackpot wins out of feature triggers. Each trigger that passes
 * FeatureTriggersContainsWonJackpot becomes a popup info holding its jackpot type, the amount of
 * its goods entry with sku id 0, and the game id.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots.EventInfoType;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.PersonalJackpots.API;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.PersonalJackpots
{
    public class PersonalJackpotsHelper
    {
        public static List<PersonalJackpotShowPopupEventInfo> GetPersonalJackpotWonValueById(
            NreFeaturesTrigger[] featuresTriggers, int gameId)
        {
            List<PersonalJackpotShowPopupEventInfo> jackpotInfo = new List<PersonalJackpotShowPopupEventInfo>();

            // Triggers are kept in response order; a response with no matching trigger yields an
            // empty list.
            for (var i = 0; i < featuresTriggers.Length; i++)
            {
                var featureTrigger = featuresTriggers[i];
                if (FeatureTriggersContainsWonJackpot(featureTrigger))
                {
                    var jackpotWon = (NrePersonalJackpotWon) ((object[]) featureTrigger.Values)[0];
                    // Requires a goods entry with sku id 0; First throws if there is none.
                    var prize = GetPrizeValue(jackpotWon.goods.First(item => item.skuId == 0).skuData);
                    jackpotInfo.Add(new PersonalJackpotShowPopupEventInfo(jackpotWon.jackpotType, prize, gameId));
                }
            }

            return jackpotInfo;
        }

        public static bool FeatureTriggersContainsWonJackpot(NreFeaturesTrigger featureTrigger)
        {
            bool isTypeOk = featureTrigger.WinType == FeaturesType.PersonalJackpotWon;
            // Values must be a non-empty array whose first element is a won-jackpot object before
            // the caller casts it.
            bool isInstanceOk = (object[]) featureTrigger.Values != null
                                && ((object[]) featureTrigger.Values).Length != 0
                                && ((object[]) featureTrigger.Values)[0] is NrePersonalJackpotWon;
            return isTypeOk && isInstanceOk;
        }

        public static PersonalJackpotsType GetPrizeValue(object data)
        {
            var dict = data as IDictionary<string, double>;
            if (dict != null && dict.ContainsKey("amount"))
                return new PersonalJackpotsType((long)dict["amount"]);

            var jDict = data as IDictionary<string, JToken>;
            if (jDict != null && jDict.ContainsKey("amount"))
                return new PersonalJackpotsType((long)jDict["amount"]);

            // Data of any other shape, or data without an amount key, gives a prize of 0.
            return new PersonalJackpotsType(0);
        }
    }
}
