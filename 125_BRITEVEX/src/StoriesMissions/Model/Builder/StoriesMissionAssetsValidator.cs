/*
 * Checks server-sent panel asset data before the builder turns it into models, logging the first
 * failed rule and returning false. A watermark URL must be non-empty and an absolute, well-formed
 * URI. Panel lines must exist, have distinct progress values within 0 to 1 inclusive, non-empty
 * text, and a well-formed absolute character image URL.
 */
using System;
using BRITEVEX.StoriesMissions.Dto.Assets;
using System.Linq;
using XLog;

namespace BRITEVEX.StoriesMissions.Model.Builder {
    public static class StoriesMissionAssetsValidator {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StoriesMissionAssetsValidator));

        public static bool IsWatermarkUrlValid(string watermarkUrl) {
            if (string.IsNullOrEmpty(watermarkUrl)) {
                Log.Info("Watermark url is empty");
                return false;
            }
            if (!IsUrlValid(watermarkUrl)) {
                Log.Info("Watermark url is invalid");
                return false;
            }
            return true;
        }
        
        public static bool IsPanelLinesValid(PanelAssetDto panelAssetsDto) {
            if (panelAssetsDto == null) {
                Log.Error("Panel asset response is empty");
                return false;
            }
            if (panelAssetsDto.lines == null || panelAssetsDto.lines.Length == 0) {
                Log.Error("Panel progress is empty");
                return false;
            }

            var panelLines = panelAssetsDto.lines;
            var progressValues = panelLines.Select(line => line.progress).ToArray();
            // Duplicates are found by comparing the distinct count with the full count, so
            // progress values 0.5, 0.5 and 1 give 2 against 3 and fail.
            if (progressValues.Distinct().Count() != progressValues.Length) {
                Log.Error("Duplicated progress values");
                return false;
            }
            // Progress is a fraction of the goal, so both ends 0 and 1 are accepted.
            if (panelLines.Any(line => line.progress < 0 || line.progress > 1)) {
                Log.Info("Incorrect progress value");
                return false;
            }
            if (panelLines.Any(line => String.IsNullOrEmpty(line.text))) {
                Log.Info("Empty progress text");
                return false;
            }
            // A null or empty character image fails here too, because it is not a well-formed
            // absolute URI.
            if (panelLines.Any(line => !IsUrlValid(line.characterImage))) {
                Log.Info("Incorrect character image url");
                return false;
            }
            return true;
        }
        
        private static bool IsUrlValid(string url) {
            // Relative URIs are rejected, so a path without a scheme and host fails.
            return Uri.IsWellFormedUriString(url, UriKind.Absolute); 
        }
    }
}
