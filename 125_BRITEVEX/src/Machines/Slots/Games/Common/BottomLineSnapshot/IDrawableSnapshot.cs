/*
 * Gets and sets a drawable id for each reel index.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.BottomLineSnapshot
{
    public interface IDrawableSnapshot
    {
        int GetDrawableId(int reelIndex);
        void SetDrawableId(
            int reelIndex,
            int id);
    }
}
