// Stand-in for the framework's waiting overlay of a presentation (SF.Common.View.IOverlay): shown while it loads.
namespace SF.Common.View
{
    public interface IOverlay
    {
        void ShowOverlay();

        void HideOverlay();
    }
}
