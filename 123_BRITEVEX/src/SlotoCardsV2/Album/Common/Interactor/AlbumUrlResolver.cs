/*
 * Builds image URLs for album covers, set backgrounds, branded set logos and set images from
 * config templates. Each template is rebased onto the configured collectibles image path by
 * HandleBaseLink, given a file postfix chosen by screen ratio (4:3 or mobile), and passed to the
 * base class UrlWithCache, whose cache id is read from dynamic config. Set image and title logo
 * URLs first ask ISetImagesUrlProvider for a dynamic-asset URL and use the template only when that
 * comes back empty. A null or empty template yields string.Empty.
 */
using DynamicConfig;
using Linq.Extras;
using SF.Common.Screen;
using SF.Common.Utils;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Interactor
{
    public class AlbumUrlResolver : ImageUrlResolverBase, IAlbumUrlResolver
    {
        private const string MobileImageUrlPostfix = "_mob.png";
        private const string Ratio4x3ImageUrlPostfix = "_ipad.png";
        private const string BrandedActivePostfix = "_branded_in_progress";
        private const string BrandedCompletedPostfix = "_branded_completed";
        private const string MobileOpeningOutsideCoverUrlPostfix = "_opening_outside_mob.png";
        private const string Ratio4x3OpeningOutsideCoverUrlPostfix = "_opening_outside_ipad.png";
        private const string MobileClosingOutsideCoverUrlPostfix = "_closing_outside_mob.png";
        private const string Ratio4x3ClosingOutsideCoverUrlPostfix = "_closing_outside_ipad.png";
        private const string BaseEnd = "/collectibles";

        private readonly string _imagesUrlBase;
        /// <summary>
        /// Set once in the constructor from IsRatio4x3, together with the closing cover postfix.
        /// </summary>
        private readonly string _openingOutsideCoverUrlPostfix;
        private readonly string _closingOutsideCoverUrlPostfix;
        private readonly ISetImagesUrlProvider _setImagesUrlProvider;

        public AlbumUrlResolver(ScreenSettings screenSettings, IDynamicConfig dynamicConfig,
                                ISetImagesUrlProvider setImagesUrlProvider)
            : base(screenSettings, GetCacheId(dynamicConfig))
        {
            _setImagesUrlProvider = setImagesUrlProvider;
            
            // Prefix for every rebased URL; HandleBaseLink joins it to the remaining path without
            // adding a separator.
            _imagesUrlBase = dynamicConfig.Get<string>("stage_data:collectibles_image_path");

            if (IsRatio4x3)
            {
                _closingOutsideCoverUrlPostfix = Ratio4x3ClosingOutsideCoverUrlPostfix;
                _openingOutsideCoverUrlPostfix = Ratio4x3OpeningOutsideCoverUrlPostfix;
            }
            else
            {
                _closingOutsideCoverUrlPostfix = MobileClosingOutsideCoverUrlPostfix;
                _openingOutsideCoverUrlPostfix = MobileOpeningOutsideCoverUrlPostfix;
            }
        }

        /// <summary>
        /// Uses the mobile postfix whatever the screen ratio is.
        /// </summary>
        public string GetImageUrlWithMobileUrlPostfix(string template)
        {
            if (template.IsNullOrEmpty())
            {
                return string.Empty;
            }

            var urlPathWithVersion = HandleBaseLink(template);
            return UrlWithCache(urlPathWithVersion + MobileImageUrlPostfix);
        }

        public string GetBrandedSetLogoUrl(string template, bool isCompleted)
        {
            if (template.IsNullOrEmpty())
            {
                return string.Empty;
            }

            // The state suffix is joined to the template before rebasing. For example, template
            // "x", completed, on a 4:3 screen becomes HandleBaseLink("x_branded_completed") +
            // "_ipad.png".
            var completionState = isCompleted ? BrandedCompletedPostfix : BrandedActivePostfix;
            var urlPathWithVersion = HandleBaseLink(template + completionState);
            return UrlWithCache(urlPathWithVersion + (IsRatio4x3 ? Ratio4x3ImageUrlPostfix : MobileImageUrlPostfix));
        }

        public string GetAlbumSetBackground(string template)
        {
            if (template.IsNullOrEmpty())
            {
                return string.Empty;
            }

            var urlPathWithVersion = HandleBaseLink(template);
            return UrlWithCache(urlPathWithVersion + (IsRatio4x3 ? Ratio4x3ImageUrlPostfix : MobileImageUrlPostfix));
        }

        public string GetAlbumCover(string template)
        {
            if (template.IsNullOrEmpty())
            {
                return string.Empty;
            }

            var urlPathWithVersion = HandleBaseLink(template);
            return UrlWithCache(urlPathWithVersion + _openingOutsideCoverUrlPostfix);
        }
        
        public string GetAlbumSetImageUrl(int setId, string baseUrl)
        {
            // Reading Result blocks until the asset lookup finishes. An empty URL from the
            // provider falls through to the template-based URL.
            var task = _setImagesUrlProvider.ProvideImageUrl(setId);
            if (task != null && !string.IsNullOrEmpty(task.Result))
            {
                return task.Result;
            }

            return GetImageUrlWithMobileUrlPostfix(baseUrl);
        }

        public string GetAlbumSetTitleLogoUrl(SetConfig setConfig)
        {
            var task = _setImagesUrlProvider.ProvideTitleLogoUrl(setConfig.Id);
            if (task != null && !string.IsNullOrEmpty(task.Result))
            {
                return task.Result;
            }

            return GetImageUrlWithMobileUrlPostfix(setConfig.TitleLogoUrl);
        }

        /// <summary>
        /// Keeps a relative template whole, and for an absolute http or https template keeps only
        /// the text after the first "/collectibles"; the configured image path is then put in
        /// front. For example, an absolute template ending in "/collectibles/sets/a" becomes the
        /// image path plus "/sets/a".
        /// </summary>
        private string HandleBaseLink(string urlFromConfigurationResponse)
        {
            var urlSuffix = urlFromConfigurationResponse;
            // The scheme is searched for anywhere in the string, not only at its start.
            if (urlFromConfigurationResponse.IndexOf("http://") != -1 ||
                urlFromConfigurationResponse.IndexOf("https://") != -1)
            {
                // An absolute address without "/collectibles" is used as it is.
                var markerIndex = urlFromConfigurationResponse.IndexOf(BaseEnd);
                if (markerIndex == -1)
                {
                    return urlFromConfigurationResponse;
                }

                var indexBaseEnd = markerIndex + BaseEnd.Length;
                urlSuffix = urlFromConfigurationResponse.Substring(indexBaseEnd);
            }

            return _imagesUrlBase + urlSuffix;
        }

        /// <summary>
        /// Static because it runs in the base constructor call, before the instance exists.
        /// </summary>
        private static int GetCacheId(IDynamicConfig dynamicConfig)
        {
            return dynamicConfig.Get<int>("other:collectibles_cache_id");
        }
    }
}
