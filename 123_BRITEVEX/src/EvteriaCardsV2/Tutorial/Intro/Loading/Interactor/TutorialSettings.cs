/*
 * Reads the tutorial image base URL and cache id from dynamic config once at construction; later
 * config changes do not reach these values.
 */
using DynamicConfig;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Loading.Interactor
{
    internal class TutorialSettings : ITutorialSettings
    {
        public string ImagesUrlBase { get; }
        public int CacheId { get; }

        public TutorialSettings(IDynamicConfig dynamicConfig)
        {
            ImagesUrlBase = dynamicConfig.Get<string>("stage_data:collectibles_image_path");
            CacheId = dynamicConfig.Get<int>("other:collectibles_cache_id");
        }
    }
}
