/*
 * Turns a challenge model into rules text. It loads the description templates for the model's
 * asset keys, picks the plural form that fits the model's target and fills the template's tokens.
 * Get and GetWithTargetPlaceHolder differ only in whether [target] becomes a number or stays as
 * "{0}". Both run template processing as a continuation that receives the token.
 */
namespace BRITEVEX.ChallengeRules
{
    using System.Threading;
    using System.Threading.Tasks;
    using System.Collections.Generic;

    using API;
    using SF.Common;
    using DynamicAssets.API;
    using Builder;
    using Plural;

    public class ChallengeRulesProvider: IChallengeRulesProvider
    {
        readonly IDynamicAssetsService _dynamicAssetsService;
        readonly IChallengeRulesDescriptionBuilder _builder;
        readonly IChallengeRulesPluralsProcessor _pluralsProcessor;

        public ChallengeRulesProvider (IDynamicAssetsService dynamicAssetsService, IChallengeRulesDescriptionBuilder builder, IChallengeRulesPluralsProcessor pluralsProcessor)
        {
            _dynamicAssetsService = dynamicAssetsService;
            _builder = builder;
            _pluralsProcessor = pluralsProcessor;
        }

        public Task<string> Get (ChallengeRulesModel model, CancellationToken token)
        {
            return GetTemplates (model, token)
                .Then (assets => ProcessTemplates (assets, model, false), token);
        }

        public Task<string> GetWithTargetPlaceHolder (ChallengeRulesModel model, CancellationToken token)
        {
            return GetTemplates (model, token)
                .Then (templates => ProcessTemplates (templates, model, true), token);
        }

        /// <summary>
        /// Invalid asset keys give an empty dictionary without calling the asset service, and
        /// ProcessTemplates then turns that into an empty string.
        /// </summary>
        private async Task<Dictionary<string, string>> GetTemplates (ChallengeRulesModel model, CancellationToken token)
        {
            if (!AssetIdValidationModel.AreValid (model.AssetKeys))
            {
                return new Dictionary<string, string> ();
            }

            // The cache update is awaited first, so the read below runs only after it finishes.
            await _dynamicAssetsService.UpdateAssetsCacheIfNeeded(model.AssetKeys);
            return await _dynamicAssetsService.GetAssetsWithCache<string> (model.AssetKeys, ChallengeRulesConstants.Descriptions, token);
        }

        private async Task<string> ProcessTemplates(Dictionary<string, string> templates, ChallengeRulesModel model, bool withPlaceholder)
        {
            // The plurals processor indexes the default description directly, so checking for it
            // here keeps a missing key from throwing and yields an empty string instead.
            if (!templates.ContainsKey (ChallengeRulesConstants.DefaultChallengeDescription))
            {
                return string.Empty;
            }

            var pluralizedTemplate = _pluralsProcessor.Process (templates, model);

            return withPlaceholder
                ? _builder.BuildWithTargetPlaceholder (pluralizedTemplate, model)
                : _builder.Build (pluralizedTemplate, model);
        }
    }
}
