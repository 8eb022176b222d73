/*
 * Builds the stamp cards video tutorial URL from dynamic config. It joins the base path, a file
 * name and a cache query parameter, and reads config again on every access.
 */
using DynamicConfig;

namespace BRITEVEX.StampCards.Settings.PaymentPageFacelift
{
    public class PaymentPageFaceliftStampCardsSettings
    {
        private readonly IDynamicConfig _dynamicConfig;

        public string VideoTutorialUrl
        {
            get
            {
                var url = _dynamicConfig.Get<string>("stage_data:stamp_cards_videos_path") + GetFileName(_dynamicConfig);
                // For example, path "videos/", file "a.bik" and cache id 7 give
                // "videos/a.bik?cache=7".
                return $"{url}?cache={_dynamicConfig.Get<int>("other:stamp_cards_video_cache_id")}";
            }
        }

        public PaymentPageFaceliftStampCardsSettings(IDynamicConfig dynamicConfig)
        {
            _dynamicConfig = dynamicConfig;
        }

        protected string GetFileName(IDynamicConfig dynamicConfig)
        {
            string fileName;
            // The facelift-specific name is tried first, then the generic one; the built-in
            // default is used only when both keys are absent.
            if (!dynamicConfig.TryGet("other:stamp_cards_facelift_video_file_name", out fileName) &&
                !dynamicConfig.TryGet("other:stamp_cards_video_file_name", out fileName))
            {
                fileName = "stampCards.bik";
            }

            return fileName;
        }
    }
}
