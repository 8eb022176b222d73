/*
 * Internal; the video call takes an int albumId, an IViewContext and a CancellationToken, and is
 * awaitable.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SlotoCards.Tutorial.API;

namespace BRITEVEX.SlotoCards.Tutorial.Tutorial.Content.Video
{
    interface ITutorialVideoInteractor
    {
        Task ShowGalleryIntroVideo(int albumId, SF.Common.UI.IViewContext context, CancellationToken token);
    }
}
