/*
 * Controller with no behaviour of its own: every lifecycle hook is empty, so it only serves as the
 * gallery's root ControllerBase.
 */
using SF.Common.Controllers.Infra;

namespace BRITEVEX.SlotoCardsV2.Album.Root.Bootstrap
{
    public class GalleryRootController : ControllerBase
    {
        protected override void OnInitialize() { }
        protected override void OnStart() { }
        protected override void OnStop() { }
        protected override void OnDispose() { }
    }
}
