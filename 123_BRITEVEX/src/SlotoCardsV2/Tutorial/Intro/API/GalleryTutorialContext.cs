/*
 * Immutable inputs for one tutorial run. The constructor's withVideo argument is stored as
 * IsIntro, which TutorialContentInteractor combines with Iteration to decide whether the video is
 * offered.
 */
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.API
{
    public class GalleryTutorialContext : IGalleryTutorialContext
    {
        public int AlbumId { get; }
        public bool IsIntro { get; }
        public IViewContext ViewContext { get; }
        public int Iteration { get; }

        public GalleryTutorialContext(int albumId, int iteration, bool withVideo, IViewContext viewContext)
        {
            AlbumId = albumId;
            IsIntro = withVideo;
            ViewContext = viewContext;
            Iteration = iteration;
        }
    }
}
