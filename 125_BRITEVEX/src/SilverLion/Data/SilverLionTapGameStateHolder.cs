/*
 * Holds the current tap-game state as one mutable, shared field.
 */
using BRITEVEX.SilverLion.Presenter;

namespace BRITEVEX.SilverLion.Data
{
    public class SilverLionTapGameStateHolder
    {
        public SilverLionTapGameState CurrentState;
    }
}
