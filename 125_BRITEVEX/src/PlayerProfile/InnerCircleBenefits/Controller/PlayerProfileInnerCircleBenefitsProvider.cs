/*
 * Builds display models for the benefits from dynamic assets. It reads a manifest under a fixed
 * key, refreshes the asset cache for every listed benefit key, and then walks the benefits from
 * highest to lowest priority. For each benefit it loads the title, the description and the icon
 * concurrently and maps them into a model. Benefits are handled one after another, and a missing
 * manifest, an empty manifest or a cancelled token returns an empty list instead of null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.PlayerProfile.InnerCircleBenefits.Model;

namespace BRITEVEX.PlayerProfile.InnerCircleBenefits.Controller
{
	public class PlayerProfileInnerCircleBenefitsProvider : IPlayerProfileInnerCircleBenefitsProvider
	{
		private readonly IDynamicAssetsService _dynamicAssetsService;
		
		private const string InnerCircleBenefitsAssetKey = "playerProfileInnerCircleBenefitsConfig";
		private const string InnerCircleBenefitsManifest = "innerCircleBenefitsManifest";
		
		private const string TitleAssetNameTemplate = "title";
		private const string DescriptionAssetNameTemplate = "description";
		private const string IconAssetNameTemplate = "icon";

		public PlayerProfileInnerCircleBenefitsProvider(IDynamicAssetsService dynamicAssetsService)
		{
			_dynamicAssetsService = dynamicAssetsService;
		}

		public async Task<List<PlayerProfileInnerCircleBenefitsModel>> GetBenefitsModels(CancellationToken token)
		{
			var benefits = new List<PlayerProfileInnerCircleBenefitsModel>();
			
			var manifest = await _dynamicAssetsService.GetAsset<PlayerProfileInnerCircleBenefitsManifestDto>(new[] { InnerCircleBenefitsAssetKey },
				InnerCircleBenefitsManifest, token);

			// The null check comes first so the field is never read on a null manifest; the caller
			// treats the empty list as nothing to show.
			if (manifest == null || manifest.innerCircleBenefits.IsNullOrEmpty() || token.IsCancellationRequested)
				return benefits;
			
			var benefitsKeys = manifest.innerCircleBenefits.Select(b => b.key).ToArray();
			// The token is not passed here, so cancellation is only noticed by the check that
			// follows.
			await _dynamicAssetsService.UpdateAssetsCache(benefitsKeys);
			
			if (token.IsCancellationRequested)
				return benefits;
			
			// OrderByDescending is stable, so equal priorities keep manifest order; priorities
			// a=1, b=5, c=5 give b, c, a.
			var orderedBenefits = manifest.innerCircleBenefits.OrderByDescending(b => b.priority).ToList();
			
			foreach (var innerCircleBenefit in orderedBenefits)
			{
				var titleTask = _dynamicAssetsService.GetTextAssetWithCache(innerCircleBenefit.key, TitleAssetNameTemplate, token);
				Task<string> descriptionTask;
				
				// With useDescImage the description is a media URL for an image; otherwise it is
				// text.
				if (innerCircleBenefit.useDescImage)
				{
					descriptionTask = _dynamicAssetsService.GetMediaUrlAssetWithCache(innerCircleBenefit.key, DescriptionAssetNameTemplate, token);
				}
				else
				{
					descriptionTask = _dynamicAssetsService.GetTextAssetWithCache(innerCircleBenefit.key, DescriptionAssetNameTemplate, token);
				}
				
				var iconTask = _dynamicAssetsService.GetMediaUrlAssetWithCache(innerCircleBenefit.key, IconAssetNameTemplate, token);

				// If any of the three requests faults, WhenAll rethrows, and the method fails
				// without returning the models already built.
				await Task.WhenAll(titleTask, descriptionTask, iconTask);

				// Titles are uppercased with invariant culture and a null title becomes an empty
				// string, while IconUrl is stored as returned.
				var model = new PlayerProfileInnerCircleBenefitsModel
				{
					Title = titleTask.Result?.ToUpperInvariant() ?? string.Empty,
					IconUrl = iconTask.Result,
					UseDescriptionImage = innerCircleBenefit.useDescImage
				};
				
				// A description URL is kept unchanged because uppercasing would alter it; a text
				// description is uppercased and null-guarded like the title.
				if (innerCircleBenefit.useDescImage)
					model.Description = descriptionTask.Result;
				else
					model.Description = descriptionTask.Result?.ToUpperInvariant() ?? string.Empty;

				benefits.Add(model);
			}

			return benefits;
		}
	}
}
