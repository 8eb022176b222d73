/*
 * Reads the snake event settings from dynamic config into readonly fields, once, in the
 * constructor: the media folder path, a media cache id, the tutorial video file name, a tooltip
 * show count and the image download timeout. Later config changes do not reach an existing
 * instance.
 */
using DynamicConfig;

namespace BRITEVEX.Snakes
{
    public class SnakeEventsSettings
    {
        public readonly string MediaPath;
        public readonly int MediaCacheId;
        public readonly string VideoTutorialFile;
        public readonly int MachinePanelTooltipTotalShowCount;
        public readonly System.TimeSpan ImagesTimeOut;

        public SnakeEventsSettings(IDynamicConfig dynamicConfig)
        {
            MediaPath = dynamicConfig.Get<string>("stage_data:media_folder_path");
            MediaCacheId = dynamicConfig.Get<int>("snakes:snake_media_cache_id");
            VideoTutorialFile = dynamicConfig.Get<string>("snakes:video_tutorial_file_name");
            MachinePanelTooltipTotalShowCount = dynamicConfig.Get<int>("snakes:machine_panel_tooltip_total_show_count");
            // The config value is whole seconds and becomes a TimeSpan, so 30 gives 00:00:30.
            int timeoutSec = dynamicConfig.Get<int>("snakes:images_download_timeout_sec");
            ImagesTimeOut = System.TimeSpan.FromSeconds(timeoutSec);
        }
    }
}
