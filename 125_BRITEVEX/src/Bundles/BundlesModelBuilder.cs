/*
 * Turns bundle DTOs from the server into bundle models, with one sku unit model per DTO unit. For
 * each bundle it asks the reward filters once which sku ids are allowed, and flags the units whose
 * sku is not among them. Each unit's raw data is parsed as JSON into sku data and passed through
 * the sku data builder. Invalid bundles become BundleModel.Empty rather than being dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core;
using Core.Utils;
using Linq.Extras;
using Newtonsoft.Json;
using BRITEVEX.Bundles.API;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.Bundles.API.Model.Dto;
using BRITEVEX.Contracts.Rewards;
using BRITEVEX.SkuHandler.API.Builder;
using BRITEVEX.SkuHandler.API.Dto;
using XLog;

namespace BRITEVEX.Bundles
{
    public class BundlesModelBuilder : IBundlesModelBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("BundlesModelBuilder");

        private readonly ISkuDataBuilder _skuDataBuilder;
        private readonly IRewardFiltersExecutor _rewardFiltersExecutor;

        public BundlesModelBuilder(ISkuDataBuilder skuDataBuilder, IRewardFiltersExecutor rewardFiltersExecutor)
        {
            _skuDataBuilder = skuDataBuilder;
            _rewardFiltersExecutor = rewardFiltersExecutor;
        }

        public async Task<BundleModel> BuildBundleModel(BundleDto bundleDto)
        {
            if (bundleDto == null || bundleDto.skuUnits.IsNullOrEmpty())
            {
                Log.Error($"Failed to build {nameof(BundleModel)}. {nameof(BundleDto)} dto is not valid. {bundleDto}");
                return BundleModel.Empty;
            }

            var skuIds = bundleDto.skuUnits.Select(unit => unit.skuId);
            var allowedSkuIds = await _rewardFiltersExecutor.GetAllowedSkuIds(skuIds);
            // The query is lazy and runs at ToArray below, after the allowed ids have arrived, so
            // every unit is checked against the same allowed list.
            var skuUnits =
                from skuUnit in bundleDto.skuUnits
                select BuildSkuUnitModel(skuUnit, allowedSkuIds);

            return new BundleModel(bundleDto.id, bundleDto.name, skuUnits.ToArray());
        }

        private BundleSkuUnitModel BuildSkuUnitModel(BundleSkuUnitDto skuUnitDto, string[] allowedSkuIds)
        {
            var skuData = DeserializeSkuData((object) skuUnitDto.data);
            return new BundleSkuUnitModel(_skuDataBuilder.BuildSkuData(skuUnitDto.skuId, skuData),
                skuUnitDto.id, skuUnitDto.multiplier, skuUnitDto.skuId, !allowedSkuIds.Contains(skuUnitDto.skuId));
        }

        private SkuDataDto DeserializeSkuData(object data)
        {
            try
            {
                // The payload's ToString text is parsed as JSON. Null and parse errors both yield
                // a default SkuDataDto, and only the error case is logged, so one bad unit still
                // produces a model.
                return data == null
                    ? new SkuDataDto()
                    : JsonConvert.DeserializeObject<SkuDataDto>(data.ToString());
            }
            catch (Exception ex)
            {
                Log.Error($"Failed to convert raw SKU data {data} to type {nameof(SkuDataDto)}.", ex);
                return new SkuDataDto();
            }
        }

        public async Task<BundleModel[]> BuildBundlesModelList(BundleDto[] bundleDtoList)
        {
            // This is a reference check against the shared empty instance. Any other empty array
            // passes it and yields an empty result through the loop.
            if (bundleDtoList == null || bundleDtoList == Array<BundleDto>.Empty)
            {
                Log.Error(
                    $"Failed to build array of {nameof(BundleModel)}. Input array is not valid. {bundleDtoList}");
                return Array<BundleModel>.Empty;
            }

            var modelList = new List<BundleModel>();
            // Bundles are built one after another, each awaited in turn. The output keeps the
            // input's order and length, with Empty standing in for invalid entries.
            foreach (var dto in bundleDtoList)
            {
                var model = await BuildBundleModel(dto);
                modelList.Add(model);
            }

            return modelList.ToArray();
        }
    }
}
