/*
 * Looks up the button, tooltip and cards-holder nodes for a given stash item node, so callers do
 * not need to know how that node is laid out.
 */
namespace BRITEVEX.PlayerProfile.Stash.View
{
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;

    public interface IStashTooltipView
    {
        ButtonNode GetItemButton(ControlNode node);
        ControlNode GetTooltip(ControlNode node);
        ContainerNode GetCardsHolder(ControlNode node);

    }
}
