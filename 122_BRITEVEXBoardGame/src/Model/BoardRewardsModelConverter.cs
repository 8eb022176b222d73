/*
 * Turns a reward SKU DTO into a BoardRewardSkuModel by looking up the SKU id in DataTypes and
 * deserializing the raw data with Newtonsoft.Json into the mapped subclass. Ids missing from the
 * table, and data that fails to parse, fall back to a plain BoardRewardSkuDataBase; parse failures
 * are also logged.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using SF.Common.Model;
using BRITEVEX.BoardGame.API.Model.Reward;
using BRITEVEX.BoardGame.Model.Dto.Rewards;
using BRITEVEX.BoardGame.Model.Dto.Rewards.SkuData;
using XLog;

namespace BRITEVEX.BoardGame.Model {
    public class BoardRewardsModelConverter {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BoardRewardsModelConverter));

        public static readonly Dictionary<SkuId, Type> DataTypes = new Dictionary<SkuId, Type> {
            { SkuId.Coins, typeof(CoinsSkuDataDto) },
            { SkuId.Card, typeof(CardSkuDataDto) },
            { SkuId.ChooseYourPromo, typeof(ChooseYourPromoSkuDataDto) },
            { SkuId.BoardCompleteMultiplier, typeof(BoardCompleteMultiplierSkuDataDto) },
            { SkuId.BoardMoves, typeof(BoardMovesSkuDataDto) }
        };

        public static BoardRewardSkuModel ToModel(BoardRewardSkuDto skuDto) {
            var data = new BoardRewardSkuDataBase();
            Type dataType;

            if (DataTypes.TryGetValue(skuDto.id, out dataType)) {
                try {
                    // The untyped data is turned back into JSON text with ToString so it can be
                    // read as the mapped type. Null data throws inside the try, so it is caught
                    // and logged like any other parse failure.
                    data = (BoardRewardSkuDataBase)JsonConvert.DeserializeObject(skuDto.data.ToString(), dataType);
                } catch (Exception e) {
                    Log.Error($"Failed to parse SkuData for SkuId = {skuDto.id}", e);
                }
            }

            return new BoardRewardSkuModel(skuDto.id, data);
        }
    }
}
