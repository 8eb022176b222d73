/*
 * Declares one call that shows or hides the tap-me tooltip.
 */
namespace BRITEVEX.Adventures.View
{
    public interface ITapMeTooltipView
    {
        void SwitchTapMeTooltip(bool show);
    }
}
