/*
 * Returns the winning lines as a list of ints.
 */
using System.Collections.Generic;

namespace BRITEVEX.TrophyMachine.Game.Interactor
{
    public interface IPayLineInteractor
    {
        List<int> GetWinLines();
    }
}
