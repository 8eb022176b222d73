// Stand-in for the framework's video tutorial request ("BRITEVEX.Tutorial"/"OpenVideoTutorial"): where the video lies
// (media folder, file, cache id) and the controller it plays under.
using SF.Common.Controllers.Infra;

namespace BRITEVEX.EventBusExtensions.Params
{
    public class VideoTutorialParams
    {
        public string MediaPath { get; set; }

        public string VideoTutorialFile { get; set; }

        public int MediaCacheId { get; set; }

        public ControllerBase SourceController { get; set; }
    }
}
