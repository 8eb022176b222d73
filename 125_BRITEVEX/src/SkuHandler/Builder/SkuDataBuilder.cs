/*
 * Turns a SKU id and its DTO into a typed SKU data model by switching on the id string. Each group
 * of ids picks the DTO fields its model needs, and every model also gets the sub-SKU id, with null
 * replaced by an empty string. A null DTO is logged as an error and yields a base model with an
 * empty sub-SKU id. An id that matches no case yields a base model carrying the sub-SKU id, so the
 * method never returns null.
 */
using XLog;

namespace BRITEVEX.SkuHandler.Builder
{
    public class SkuDataBuilder : API.Builder.ISkuDataBuilder
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger("SkuDataBuilder");

        /// <summary>
        /// Maps a mini-game type string from the DTO to its enum value; any string not listed falls
        /// back to MiniGameType.Default.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, API.Model.Data.MiniGameType> _miniGameTypes;

        public SkuDataBuilder()
        {
            _miniGameTypes = new System.Collections.Generic.Dictionary<string, API.Model.Data.MiniGameType>
            {
                { "wild-card", API.Model.Data.MiniGameType.VideoPokerMiniGame }
            };
        }

        public API.Model.Data.SkuDataModelBase BuildSkuData(string skuId, API.Dto.SkuDataDto skuDta)
        {
            if (skuDta == null)
            {
                Logger.Error("Failed to build SKU data. SkuDataDto is null.");
                return new API.Model.Data.SkuDataModelBase(string.Empty);
            }

            var subSkuId = skuDta.subSkuId ?? string.Empty;

            // Ids are compared as exact strings, so an id with leading zeros or whitespace falls
            // through to the base model.
            switch (skuId)
            {
                //currency
                case "0":
                case "37":
                case "157":
                case "60":
                case "67":
                case "91":
                case "101":
                case "79":
                case "200030":
                case "200001":
                case "200057":
                case "195":
                    return new API.Model.Data.SkuDataAmountModel(skuDta.amount, subSkuId);

                case "43":
                case "200110":
                    return new API.Model.Data.SkuDataSlotoCardModel(skuDta.packageId, subSkuId);

                case "26":
                case "27":
                case "35":
                    return new API.Model.Data.SkuDataDurationModel(skuDta.duration, subSkuId);

                // Duration is divided by 1000.0, so a value of 5000 becomes 5.0 in the model.
                case "64":
                    return new API.Model.Data.SkuDataGameManiaModel((int)skuDta.machine, skuDta.duration / 1000.0, subSkuId);

                case "76":
                    return new API.Model.Data.SkuDataAmountModel((int)skuDta.pickAmount, subSkuId);

                case "112":
                    return new API.Model.Data.SkuDataAmountModel(skuDta.coinsAmount, subSkuId);

                case "74":
                    var templateId = skuDta.game?.templateId ?? string.Empty;
                    var gameType = skuDta.game?.gameType ?? string.Empty;
                    // A missing game gives an empty type string, which is not in the table, so it
                    // maps to Default; "wild-card" maps to VideoPokerMiniGame.
                    var type = _miniGameTypes.ContainsKey(gameType) ? _miniGameTypes[gameType] : API.Model.Data.MiniGameType.Default;

                    return new API.Model.Data.SkuDataMiniGameModel(templateId, type, subSkuId);

                case "219":
                    return new API.Model.Data.SkuDataTastyWildModel((int)skuDta.stars, subSkuId);

                case "200004":
                    return new API.Model.Data.SkuDataProgressiveJackpotModel(skuDta.jackpotId, subSkuId);

                case "200013":
                    return new API.Model.Data.SkuDataMedalSpinsModel((int)skuDta.amount, skuDta.machineId, subSkuId);

                case "146":
                    return new API.Model.Data.SkuDataPachinkoModel(skuDta.boardId, subSkuId);
                
                case "117":
                    return new API.Model.Data.SkuDataMfeBonusGameModel(skuDta.gameType, skuDta.gameUid, subSkuId);

                case "200002":
                    return new API.Model.Data.SkuDataHeroMiniGameModel((int)skuDta.heroId, subSkuId);
                
                case "69":
                    return new API.Model.Data.SkuDataChooseYourPromoModel(skuDta.pollId, subSkuId);
            }
            
            return new API.Model.Data.SkuDataModelBase(subSkuId);
        }
    }
}
