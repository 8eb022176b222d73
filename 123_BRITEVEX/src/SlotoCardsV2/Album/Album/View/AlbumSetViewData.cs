/*
 * Holds the values for one album set tile. The constructor sets all of them once, and
 * AlbumSetItemView.SetData reads them.
 */
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.Album.View
{
    public class AlbumSetViewData
    {
        public AlbumSetViewData(
            SetState state,
            string logoUrl,
            string brandedSetLogoUrl,
            float progress,
            string progressStr,
            bool wildShown,
            bool isShinable,
            float shinyProgress,
            string shinyProgressStr
        )
        {
            State = state;
            LogoUrl = logoUrl;
            BrandedSetLogoUrl = brandedSetLogoUrl;
            Progress = progress;
            ProgressStr = progressStr;
            WildShown = wildShown;
            IsShinable = isShinable;
            ShinyProgress = shinyProgress;
            ShinyProgressStr = shinyProgressStr;
        }

        public SetState State { get; }
        public string LogoUrl { get; }
        public string BrandedSetLogoUrl { get; }
        /// <summary>
        /// Progress and ShinyProgress go straight into a progress bar's Numeric.Value, and the Str
        /// strings are shown unchanged, so the caller formats the text.
        /// </summary>
        public float Progress { get; }
        public string ProgressStr { get; }
        public bool WildShown { get; }
        /// <summary>
        /// The shown views read ShinyProgress and ShinyProgressStr only when IsShinable is true.
        /// </summary>
        public bool IsShinable { get; }
        public float ShinyProgress { get; }
        public string ShinyProgressStr { get; }
    }
}
