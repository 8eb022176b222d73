/*
 * Turns card image names from configuration into full image URLs. Each public Get method rejects
 * an empty template, normalizes it with HandleBaseLink against the configured image base path,
 * appends a fixed suffix for the image kind and passes the result to the base class's
 * UrlWithCache. The base path and the cache id passed to the base class are both read from dynamic
 * configuration when the resolver is constructed.
 */
using DynamicConfig;
using Linq.Extras;
using SF.Common.Screen;
using SF.Common.Utils;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.Interactor
{
    internal class CardUrlResolver : ImageUrlResolverBase, ICardUrlResolver
    {
        /// <summary>
        /// Each suffix completes the file name, e.g. template "cards/abc" with the big available
        /// suffix becomes base path plus "cards/abc_big_on.png".
        /// </summary>
        private const string BigAvailableUrlPostfix = "_big_on.png";
        private const string BigMaskUrlPostfix = "_big_off.png";
        private const string SmallAvailableUrlPostfix = "_small_on.png";
        private const string SmallMaskUrlPostfix = "_small_off.png";
        private const string PuzzleUrlPostfix = "_puzzle.png";

        private const string BaseEnd = "/collectibles";

        private readonly string _imagesUrlBase;

        /// <summary>
        /// The cache id comes from the integer key "other:collectibles_cache_id" and goes to the
        /// base constructor together with the screen settings.
        /// </summary>
        public CardUrlResolver(ScreenSettings screenSettings, IDynamicConfig dynamicConfig) :
            base(screenSettings, dynamicConfig.Get<int>("other:collectibles_cache_id"))
        {
            this._imagesUrlBase = dynamicConfig.Get<string>("stage_data:collectibles_image_path");
        }

        public string GetBigCardImageUrl(string template)
        {
            // An empty template returns an empty string rather than a URL made only of the base
            // path and suffix.
            if (template.IsNullOrEmpty())
            {
                return string.Empty;
            }

            var fileName = HandleBaseLink(template);
            return this.UrlWithCache($"{fileName}{BigAvailableUrlPostfix}");
        }

        public string GetSmallCardImageUrl(string template)
        {
            if (template.IsNullOrEmpty())
            {
                return string.Empty;
            }

            var fileName = HandleBaseLink(template);
            return this.UrlWithCache($"{fileName}{SmallAvailableUrlPostfix}");
        }

        public string GetPuzzleImageUrl(string template)
        {
            if (template.IsNullOrEmpty())
            {
                return string.Empty;
            }

            var fileName = HandleBaseLink(template);
            return this.UrlWithCache($"{fileName}{PuzzleUrlPostfix}");
        }

        public string GetBigMaskImageUrl(string template)
        {
            if (template.IsNullOrEmpty())
            {
                return string.Empty;
            }

            var fileName = HandleBaseLink(template);
            return this.UrlWithCache($"{fileName}{BigMaskUrlPostfix}");
        }

        public string GetSmallMaskImageUrl(string template)
        {
            if (template.IsNullOrEmpty())
            {
                return string.Empty;
            }

            var fileName = HandleBaseLink(template);
            return this.UrlWithCache($"{fileName}{SmallMaskUrlPostfix}");
        }

        /// <summary>
        /// Relative names are prefixed with the configured base path. An absolute URL keeps only
        /// the part after "/collectibles" and is then re-based onto the base path.
        /// </summary>
        public string HandleBaseLink(string urlFromConfigurationResponse)
        {
            var finalFileName = urlFromConfigurationResponse;

            if (urlFromConfigurationResponse.IndexOf("http://") != -1 ||
                urlFromConfigurationResponse.IndexOf("https://") != -1)
            {
                // An absolute address without "/collectibles" is used as it is.
                var markerIndex = urlFromConfigurationResponse.IndexOf(BaseEnd);
                if (markerIndex == -1)
                {
                    return urlFromConfigurationResponse;
                }

                var index = markerIndex + BaseEnd.Length;
                finalFileName = urlFromConfigurationResponse.Substring(index);
            }

            // Plain concatenation adds no separator, so the base path and a relative name must
            // supply any slash themselves.
            return _imagesUrlBase + finalFileName;
        }
    }
}
