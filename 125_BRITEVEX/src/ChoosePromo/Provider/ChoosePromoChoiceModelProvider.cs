/*
 * Builds ChoiceVariantModel items from poll choice DTOs, keeping input order. With no
 * pollsAssetId, each model takes its URLs straight from the DTO. Otherwise three text assets per
 * choice (the thumbnail, description and submitted URLs) are fetched from the dynamic assets
 * service, one awaited request per choice in turn. A choice whose fetch returns an empty result or
 * any null value falls back to its DTO URLs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ChoosePromo.API.Dto;
using BRITEVEX.ChoosePromo.Model;
using BRITEVEX.DynamicAssets.API;
using XLog;

namespace BRITEVEX.ChoosePromo.Provider
{
    public class ChoosePromoChoiceModelProvider : IChoosePromoChoiceModelProvider
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ChoosePromoChoiceModelProvider");
        private readonly IDynamicAssetsService _assetsService;

        public ChoosePromoChoiceModelProvider(IDynamicAssetsService assetsService)
        {
            _assetsService = assetsService;
        }

        public async Task<IEnumerable<ChoiceVariantModel>> ProvideModels(IEnumerable<ChoiceVariantDto> choices, string pollsAssetId, CancellationToken stopToken)
        {
            if (choices == null)
            {
                Log.Error("Can not provide models, choices == null. Returning empty list");
                return Array.Empty<ChoiceVariantModel>();
            }

            var resultList = new List<ChoiceVariantModel>();

            foreach (var variantDto in choices)
            {
                // pollsAssetId does not change between iterations, so either every choice takes
                // the DTO path here or none does.
                if (string.IsNullOrEmpty(pollsAssetId))
                {
                    resultList.Add(BuildModelUsingOldFlow(variantDto));
                    continue;
                }
                
                // Asset names are keyed by choice id: id 7 asks for choice7_thumbnailUrl,
                // choice7_descriptionUrl and choice7_submittedUrl. BuildModel looks up the same
                // three keys.
                var thumbnailUrlAssetName = $"choice{variantDto.id}_thumbnailUrl";
                var descriptionUrlAssetName = $"choice{variantDto.id}_descriptionUrl";
                var submittedUrlAssetName = $"choice{variantDto.id}_submittedUrl";
                var assetNames = new[]
                {
                    thumbnailUrlAssetName, // url to thumbnail image
                    descriptionUrlAssetName,
                    submittedUrlAssetName // url to submitted image
                };

                var assets = await _assetsService.GetTextAssetsWithCache(pollsAssetId, assetNames, stopToken, true);
                if (stopToken.IsCancellationRequested)
                {
                    // On cancellation the models built so far are returned, so the list can be
                    // shorter than the input.
                    return resultList;
                }

                // One null value is enough to send the whole choice to the DTO URLs, so a model
                // never mixes asset URLs with DTO URLs.
                if (assets.Count == 0 || assets.ContainsValue(null))
                {
                    Log.Warn($"Can not get assets for assetId={pollsAssetId}.");
                    resultList.Add(BuildModelUsingOldFlow(variantDto));
                    continue;
                }
                
                resultList.Add(BuildModel(variantDto, assets));
            }

            return resultList;
        }

        private ChoiceVariantModel BuildModel(ChoiceVariantDto dto, Dictionary<string, string> assets)
        {
            // A key absent from the dictionary leaves its URL null here.
            assets.TryGetValue($"choice{dto.id}_thumbnailUrl", out var thumbnailUrl);
            assets.TryGetValue($"choice{dto.id}_descriptionUrl", out var descriptionUrl);
            assets.TryGetValue($"choice{dto.id}_submittedUrl", out var submittedUrl);

            return new ChoiceVariantModel(dto.id, dto.type, thumbnailUrl, descriptionUrl, submittedUrl);
        }
        
        private ChoiceVariantModel BuildModelUsingOldFlow(ChoiceVariantDto dto)
        {
            // Used both when no asset id is configured and when a choice's asset fetch falls
            // short, with the same warning in each case.
            Log.Warn($"variantDto.assetId is null or empty. Using old urls from dto. Check promo configuration!");
            return new ChoiceVariantModel(dto.id, dto.type, dto.thumbnailUrl, dto.descriptionUrl, dto.submittedUrl);
        }
    }
}
