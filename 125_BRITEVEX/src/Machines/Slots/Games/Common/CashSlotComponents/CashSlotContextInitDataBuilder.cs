/*
 * Turns a raw data dictionary into a CashSlotContext. Build reads the "CashSlotContext" entry and
 * pulls each optional array or value by key, falling back to null or 0. It then turns the two reel
 * mode lists into name-to-value dictionaries through GetReelsMode. All reading happens inside one
 * Build call; the builder keeps no state between calls.
 */
using System.Collections.Generic;
using ArtEngine.Core.ArtEngine;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents
{
    public class CashSlotContextInitDataBuilder
    {
        public CashSlotContext Build(Dictionary<string, object> data)
        {
            // The Dictionary indexer throws KeyNotFoundException when the "CashSlotContext" key is
            // missing, so Build needs that key.
            var slotDefinition = data["CashSlotContext"].ParseJObject();

            // Every optional array follows the same pattern as this one: when the key is missing,
            // the field becomes null rather than an empty array.
            var fastCashIconIndexes = slotDefinition.ContainsKey("fastCashIconIndexes")
                ? slotDefinition["fastCashIconIndexes"].GetIntArr()
                : null;

            var fastCashIconRegularIndexes = slotDefinition.ContainsKey("fastCashIconRegularIndexes")
                ? slotDefinition["fastCashIconRegularIndexes"].GetIntArr()
                : null;

            var fastCashIconRespinIndexes = slotDefinition.ContainsKey("fastCashIconRespinIndexes")
                ? slotDefinition["fastCashIconRespinIndexes"].GetIntArr()
                : null;

            var fastCashIconFakeReelsRespinIndexes = slotDefinition.ContainsKey("fastCashIconFakeReelsRespinIndexes")
                ? slotDefinition["fastCashIconFakeReelsRespinIndexes"].GetIntArr()
                : null;

            var fastCashIconFakeReelsChangeTextIndexes = slotDefinition.ContainsKey("fastCashIconFakeReelsChangeTextIndexes")
                ? slotDefinition["fastCashIconFakeReelsChangeTextIndexes"].GetIntArr()
                : null;

            var regularSpinTargetIconReplace = slotDefinition.ContainsKey("regularSpinTargetIconReplace")
                ? slotDefinition["regularSpinTargetIconReplace"].GetIntArr()
                : null;

            var regularSpinSourceIconReplace = slotDefinition.ContainsKey("regularSpinSourceIconReplace")
                ? slotDefinition["regularSpinSourceIconReplace"].GetDoubleIntArr()
                : null;

            var reSpinTargetIconReplace = slotDefinition.ContainsKey("reSpinTargetIconReplace")
                ? slotDefinition["reSpinTargetIconReplace"].GetIntArr()
                : null;

            var reSpinSourceIconReplace = slotDefinition.ContainsKey("reSpinSourceIconReplace")
                ? slotDefinition["reSpinSourceIconReplace"].GetDoubleIntArr()
                : null;

            // A missing "fakeIconId" gives 0, so an absent key cannot be told apart from an
            // explicit 0.
            var fakeIconId = slotDefinition.ContainsKey("fakeIconId")
                ? slotDefinition["fakeIconId"].Int()
                : 0;

            var iconIdsPerEngine = slotDefinition.ContainsKey("iconIdsPerEngine")
                ? slotDefinition["iconIdsPerEngine"].GetDoubleIntArr()
                : null;

            var fakeIconProbabilities = slotDefinition.ContainsKey("fakeIconProbabilities")
                ? slotDefinition["fakeIconProbabilities"].GetDoubleArr()
                : null;

            var hiLowIconIds = slotDefinition.ContainsKey("hiLowIconIds")
                ? slotDefinition["hiLowIconIds"].GetIntArr()
                : null;

            // Unlike the keys above, the two mode lists are read with no ContainsKey check, which
            // makes them required input.
            var defaultReelsModeIndexesElement = slotDefinition["DefaultReelsModeIds"].ParseJArray();
            var defaultReelsModeIndexes = GetReelsMode(defaultReelsModeIndexesElement);

            var independentReelsModeIdsElement = slotDefinition["IndependentReelsModeIds"].ParseJArray();
            var independentReelsModeIds = GetReelsMode(independentReelsModeIdsElement);

            // Arguments are passed in the constructor's own order, which differs from the order in
            // which the values were read.
            return new CashSlotContext(fastCashIconIndexes, fastCashIconRegularIndexes, fastCashIconRespinIndexes,
                fastCashIconFakeReelsRespinIndexes, fastCashIconFakeReelsChangeTextIndexes,
                regularSpinTargetIconReplace, regularSpinSourceIconReplace,
                reSpinTargetIconReplace, reSpinSourceIconReplace,
                fakeIconId, iconIdsPerEngine, fakeIconProbabilities,
                hiLowIconIds, defaultReelsModeIndexes, independentReelsModeIds);
        }

        /// <summary>
        /// Builds a name-to-value map from a list of entries. A missing "name" becomes an empty
        /// string and a missing "value" becomes 0. For example, the entries {name:"regular",
        /// value:1} and {name:"freespins", value:1} give {regular:1, freespins:1}. An empty list
        /// gives an empty dictionary.
        /// </summary>
        private Dictionary<string, int> GetReelsMode(List<Dictionary<string, object>> data)
        {
            var reelsModeDic = new Dictionary<string, int>();
            foreach (var item in data)
            {
                var reelsModeName = item.ContainsKey("name") ? item["name"].Str() : string.Empty;
                var reelsModeValue = item.ContainsKey("value") ? item["value"].Int() : 0;
                // Dictionary.Add throws ArgumentException on a repeated name, and that includes
                // two entries that both lack "name".
                reelsModeDic.Add(reelsModeName, reelsModeValue);
            }

            return reelsModeDic;
        }
    }
}
