/*
 * Checks dynamic-asset content models before use, with one Validate overload per model kind, each
 * a cheap shape check rather than a full parse. Object JSON passes when its first and last
 * characters form a matching brace or bracket pair. Image, video and audio URLs must be absolute
 * and well-formed, and must end, after lowercasing, in an extension from the matching list. Text
 * must be non-empty.
 */
using System;
using System.Linq;
using BRITEVEX.DynamicAssets.Model;

// ReSharper disable StringLiteralTypo

namespace BRITEVEX.DynamicAssets
{
    public class DynamicAssetsContentValidator
    {
        private static readonly string[] AllowedImageFormats = {".png", ".jpg", ".jpeg", ".bmp"};
        private static readonly string[] AllowedVideoFormats = {".mp4", ".bik", ".m3u8"};
        private static readonly string[] AllowedAudioFormats = {".ogg"};

        public bool Validate(DynamicAssetObjectItemModel model)
        {
            var json = model.ObjectJson;
            // Only the outer characters are compared, so "{a}" passes and "{]" fails. Null and ""
            // are rejected before either check runs.
            return !string.IsNullOrEmpty(json) && (IsObject(json) || IsArray(json));
        }

        private static bool IsObject(string jsonText)
        {
            return jsonText.StartsWith("{", StringComparison.Ordinal) && jsonText.EndsWith("}", StringComparison.Ordinal);
        }

        private static bool IsArray(string jsonText)
        {
            return jsonText.StartsWith("[", StringComparison.Ordinal) && jsonText.EndsWith("]", StringComparison.Ordinal);
        }

        public bool Validate(DynamicAssetImageItemModel model)
        {
            return Uri.IsWellFormedUriString(model.Url, UriKind.Absolute) && 
                AllowedImageFormats.Any(format=>model.Url.ToLower().EndsWith(format));
        }

        public bool Validate(DynamicAssetVideoItemModel model)
        {
            return ValidateUrl(model.Url, AllowedVideoFormats);
        }

        public bool Validate(DynamicAssetTextItemModel model)
        {
            return !string.IsNullOrEmpty(model.Text);
        }

        public bool Validate(DynamicAssetAudioItemModel model)
        {
            return ValidateUrl(model.Url, AllowedAudioFormats);
        }

        /// <summary>
        /// Shared by the video and audio overloads; the image overload repeats the same two tests
        /// inline with its own list.
        /// </summary>
        private static bool ValidateUrl(string url, string[] allowedFormats)
        {
            return Uri.IsWellFormedUriString(url, UriKind.Absolute) && 
                allowedFormats.Any(format => url.ToLower().EndsWith(format));
        }
    }
}
