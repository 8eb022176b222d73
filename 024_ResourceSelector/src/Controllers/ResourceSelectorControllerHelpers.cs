/*
 * Turns remote asset packages into selector models and copies a selected model's metadata back
 * onto packages. Each package is matched to an asset map entry by its id with a leading
 * game-number segment removed. The model is highlighted when that entry's size, locale, CRC or
 * version differs from the package. The two copy methods differ only in that the bundle variant
 * also sets the package URL.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using ResourceSelector.View.ViewDto.ResourceSelector;
using BRITEVEX.RemoteResourcesExtensions.Assets.Model;

namespace ResourceSelector.Controllers
{
    public static class ResourceSelectorControllerHelpers
    {
        public static ResourceSelectorPackageModel[] GetResourceSelectorPackageModels(Assets assetMap, RemoteAssetsPackage[] resources)
        {
            var resourcesSelectorPackages = new ResourceSelectorPackageModel[resources.Length];

            for (int i = 0; i < resources.Length; i++)
            {
                var resourcePackage = resources[i];
                // The first asset map entry whose id equals the stripped bundle id is used. When
                // none matches, the result is null and the model is not highlighted.
                var assetMapPackage =
                    assetMap.Packages.FirstOrDefault(
                        package => package.Id == GetAssetMapResourceId(resourcePackage.BundleId));

                resourcesSelectorPackages[i] = new ResourceSelectorPackageModel
                {
                    Id = resourcePackage.BundleId,
                    ArtifactoryResourceId = resourcePackage.BundleId.Replace("/", "."),
                    Version = resourcePackage.Version,
                    Crc32 = resourcePackage.Crc32,
                    Locale = resourcePackage.Locale,
                    Size = resourcePackage.Size,
                    IsHighlighted = IsResourceUpdated(assetMapPackage, resourcePackage)
                };
            }

            return resourcesSelectorPackages;
        }

        public static void UpdateRemoteAssetsPackage(RemoteAssetsPackage resourcePackage, ResourceSelectorPackageModel resourceSelectorPackageModel)
        {
            // Offset is reset to 0 before the copied metadata is applied. Convert.ToInt32 throws
            // OverflowException when Size falls outside the Int32 range.
            resourcePackage.Offset = 0;
            resourcePackage.Crc32 = resourceSelectorPackageModel.Crc32;
            resourcePackage.Locale = resourceSelectorPackageModel.Locale;
            resourcePackage.Size = Convert.ToInt32(resourceSelectorPackageModel.Size);
            resourcePackage.Version = resourceSelectorPackageModel.Version;
            resourcePackage.SetUrl(resourceSelectorPackageModel.Uri);
        }

        public static void UpdateResourceProviderRemoteAssetsPackage(RemoteAssetsPackage resourcePackage, ResourceSelectorPackageModel resourceSelectorPackageModel)
        {
            // Same copy as UpdateRemoteAssetsPackage except that the URL is left unchanged.
            resourcePackage.Offset = 0;
            resourcePackage.Crc32 = resourceSelectorPackageModel.Crc32;
            resourcePackage.Locale = resourceSelectorPackageModel.Locale;
            resourcePackage.Size = Convert.ToInt32(resourceSelectorPackageModel.Size);
            resourcePackage.Version = resourceSelectorPackageModel.Version;
        }

        public static string GetAssetMapResourceId(string resourceId)
        {
            const string pattern = @"game[0-9]+\/";

            // If the pattern appears anywhere in the id, the first path segment is dropped. For
            // example, "game12/textures/ui" gives "textures/ui", and "pack/game3/x" gives
            // "game3/x". Ids without a match are returned unchanged.
            return Regex.IsMatch(resourceId, pattern)
                ? string.Join("/", resourceId.Split('/').Skip(1))
                : resourceId;
        }

        /// <summary>
        /// Returns false when there is no asset map entry. Otherwise it returns true as soon as any
        /// of the four compared fields differs.
        /// </summary>
        private static bool IsResourceUpdated(Package assetMapPackage, RemoteAssetsPackage resourcePackage)
        {
            return assetMapPackage != null && (
                   assetMapPackage.Size != resourcePackage.Size
                || assetMapPackage.Locale != resourcePackage.Locale
                || assetMapPackage.Crc32 != resourcePackage.Crc32
                || assetMapPackage.Version != resourcePackage.Version);
        }
    }
}
