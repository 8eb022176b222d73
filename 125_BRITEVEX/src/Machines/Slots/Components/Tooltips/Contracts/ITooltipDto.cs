/*
 * Tooltip payload that holds only an array of texts.
 */
namespace BRITEVEX.Machines.Slots.Components.Tooltips.Contracts
{
    public interface ITooltipDto
    {
        string[] Texts { get; }
    }
}
