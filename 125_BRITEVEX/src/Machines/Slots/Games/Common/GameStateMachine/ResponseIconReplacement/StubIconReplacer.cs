/*
 * Leaves the reels unchanged and always reports no replacement.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement
{
    public class StubIconReplacer : IIconReplacer
    {
        public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
        {
            return false;
        }
    }
}
