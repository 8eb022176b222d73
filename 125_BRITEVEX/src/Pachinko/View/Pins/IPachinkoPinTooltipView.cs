/*
 * Tooltip view with top and bottom text and enable and disable toggles. It combines IPresenterView
 * and IPachinkoTextProvider.
 */
using BRITEVEX.Pachinko.API.Tooltip;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Pachinko.View.Pins
{
    public interface IPachinkoPinTooltipView : IPresenterView, IPachinkoTextProvider
    {
        void SetTopText(string text);
        void SetBottomText(string text);
        void DisableTooltip();
        void EnableTooltip();
    }
}
