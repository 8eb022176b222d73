/*
 * Builds win-line animation data as the shared builder does, except that additional icon batches
 * are skipped while free spins are running.
 */
namespace BRITEVEX.Machines.Games.Game398.Slot.WinLines
{
    internal class PrinceWinLinesFeatureDataBuilder : 
        BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines.WinLinesDataBuilder
    {
        protected override void AddAdditionalIconsBatches(global::ReelsEngine.BaseGame.AnimationLinesDataItem 
            animationAllLinesDataItem, System.Collections.Generic.IReadOnlyList<int> icons, 
            System.Collections.Generic.IReadOnlyList<System.Collections.Generic.IReadOnlyList<int>> viewReels)
        {
            // IsFreespins is read on every call, so the choice follows the spin state at the time
            // the batches are built.
            if (!SlotStateProvider.IsFreespins)
            {
                base.AddAdditionalIconsBatches(animationAllLinesDataItem, icons, viewReels);
            }
            return;
        }
    }
}
