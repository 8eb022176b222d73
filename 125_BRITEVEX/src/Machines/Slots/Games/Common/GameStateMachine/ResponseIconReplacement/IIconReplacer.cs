/*
 * Contract for one step that edits a context's view reels in place and reports whether anything
 * changed.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement
{
    public interface IIconReplacer
    {
        bool TryReplaceIcons(IconReplaceContext iconReplaceContext);
    }
}
