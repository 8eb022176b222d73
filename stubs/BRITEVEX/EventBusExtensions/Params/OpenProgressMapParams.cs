// Stand-in for the framework's "open progress map" bus parameter (BRITEVEX.EventBusExtensions.Params.OpenProgressMapParams):
// the machine skin whose map opens, and whether its selection popup is suppressed.
namespace BRITEVEX.EventBusExtensions.Params
{
    public class OpenProgressMapParams
    {
        public OpenProgressMapParams(int skinId, bool suppressPopup)
        {
            SkinId = skinId;
            SuppressPopup = suppressPopup;
        }

        public int SkinId { get; }

        public bool SuppressPopup { get; }
    }
}
